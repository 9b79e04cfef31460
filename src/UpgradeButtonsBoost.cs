/*
 * A shop button that spends saved currency on boost upgrades; the bool fields set on the instance
 * pick which of force, fuel and ram damage a click tries to buy. On enable it finds the car tagged
 * Player and shows its saved boost levels, and each purchase is written to PlayerPrefs, shown on
 * the car and passed to the HighScores_js saver.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeButtonsBoost : MonoBehaviour {
	public GameObject selectCarGO;
	public CarCustomization selectCar;
	public bool boostForce ;
	public bool boostFuel ;
	public bool boostRamDamage ;
	
	public UpgradeButtonsBoost() {
		
	}
	
	public virtual void OnEnable() {
		selectCarGO = GameObject.FindGameObjectWithTag("Player"); 
        selectCar = (CarCustomization) selectCarGO.GetComponent("CarCustomization");
		selectCar.changeBoost(
			PlayerPrefs.GetInt("BoostForce"),
			PlayerPrefs.GetInt("BoostFuel"),
			PlayerPrefs.GetInt("BoostDamage")
			);
		
	}

	public virtual void Update() {
		
	}
	
	public virtual void OnMouseDown() {
		var currency = PlayerPrefs.GetInt("Currency");
		
		int cur;
		// Each level costs 200 times the next level number and stops at 10; at level 2 the next
		// costs 600. Several flags on one button buy in order, each paid from what is left.
		if (boostForce && (PlayerPrefs.GetInt("BoostForce") + 1) * 200 <= currency && PlayerPrefs.GetInt("BoostForce") < 10){
			currency = currency - ((PlayerPrefs.GetInt("BoostForce") + 1) * 200);
			cur =  PlayerPrefs.GetInt("BoostForce");
			cur++;
			PlayerPrefs.SetInt("BoostForce",cur);
			selectCar.changeBoost(
			PlayerPrefs.GetInt("BoostForce"),
			PlayerPrefs.GetInt("BoostFuel"),
			PlayerPrefs.GetInt("BoostDamage")
			);
		}
		if (boostFuel && (PlayerPrefs.GetInt("BoostFuel") + 1) * 200 <= currency && PlayerPrefs.GetInt("BoostFuel") < 10){
			currency = currency - ((PlayerPrefs.GetInt("BoostFuel") + 1) * 200);
			cur =  PlayerPrefs.GetInt("BoostFuel");
			cur++;
			PlayerPrefs.SetInt("BoostFuel",cur);
			selectCar.changeBoost(
			PlayerPrefs.GetInt("BoostForce"),
			PlayerPrefs.GetInt("BoostFuel"),
			PlayerPrefs.GetInt("BoostDamage")
			);
		}
		if (boostRamDamage && (PlayerPrefs.GetInt("BoostDamage") + 1) * 200 <= currency && PlayerPrefs.GetInt("BoostDamage") < 10){
			currency = currency - ((PlayerPrefs.GetInt("BoostDamage") + 1) * 200);
			cur =  PlayerPrefs.GetInt("BoostDamage");
			cur++;
			PlayerPrefs.SetInt("BoostDamage",cur);
			selectCar.changeBoost(
			PlayerPrefs.GetInt("BoostForce"),
			PlayerPrefs.GetInt("BoostFuel"),
			PlayerPrefs.GetInt("BoostDamage")
			);
		}

		
		// Written even when nothing was bought, and then saveUpgrades runs on the object tagged
		// DBController.
		PlayerPrefs.SetInt("Currency",currency);

		
		var dbController = GameObject.FindWithTag("DBController");
		var highScores = dbController.GetComponent(typeof(HighScores_js)) as HighScores_js;
		highScores.saveUpgrades();

	}
}
