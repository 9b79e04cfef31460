/*
 * Runs the main menu scene: on start it applies the saved screen scale and sound setting, opens
 * the menu stage stored in PlayerPrefs, and after half a second pushes the saved colour and
 * upgrade levels into the car preview. Stages are groups of objects; changeStage hides every group
 * and then shows the one for the requested stage, and nextStage and backStage step the shared
 * select counter through it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameMainMenu : MonoBehaviour {
	public CarCustomization selectCar ;
	public int select ; //menu stage (0-title, 1-main, 2-track select, 3-car select)
	public GameObject[] titleItems;
	public GameObject[] mainItems;
	public GameObject[] trackItems;
	public GameObject[] carItems;
	public GameObject[] carButtons;

	
	public virtual IEnumerator Start() {
		// GetInt returns 0 for a missing key, so the native size is recorded only on the first
		// run, and later scaling starts from it rather than from an already reduced screen.
		if (PlayerPrefs.GetInt("ResolutionX") == 0){
			PlayerPrefs.SetInt("ResolutionX", Screen.width);
			PlayerPrefs.SetInt("ResolutionY", Screen.height);
		}
		// Setting 1 runs at 80% and setting 2 at 50% of the recorded size, both full screen; for
		// 1920x1080, setting 1 gives 1536x864.
		if (PlayerPrefs.GetInt("Resolution") == 1)
			Screen.SetResolution(
				(int)(PlayerPrefs.GetInt("ResolutionX") * 0.8f),
				(int)(PlayerPrefs.GetInt("ResolutionY") * 0.8f),
				true);
		else if (PlayerPrefs.GetInt("Resolution") == 2)
			Screen.SetResolution(
				(int)(PlayerPrefs.GetInt("ResolutionX") * 0.5f),
				(int)(PlayerPrefs.GetInt("ResolutionY") * 0.5f),
				true);
			
		print(PlayerPrefs.GetInt("NoSound"));
		if (PlayerPrefs.GetInt("NoSound") == 1)
			AudioListener.volume = 0;
		select = PlayerPrefs.GetInt("MenuStage");
		// right after launch we start at the title screen
		if(Time.realtimeSinceStartup < 2)
			select = 0;
		// Reset here because the pause menu slows time almost to a stop and can load this scene
		// while still slowed.
		Time.timeScale = 1;
		changeStage(select);
		yield return new WaitForSeconds(0.5f);
		
		ChooseCar();
		
	}
	
	public virtual void nextStage(){
		select++;
		changeStage(select);
	}
	public virtual void backStage(){
		select--;
		changeStage(select);
	}
	/// <summary>
	/// Any stage outside 0 to 3 leaves every group hidden, and nextStage and backStage do not bound
	/// select.
	/// </summary>
	public virtual void changeStage(int stage){
		int i;
		for(i = 0; i < titleItems.Length; i++){
			titleItems[i].SetActive(false);
		}
		for(i = 0; i < mainItems.Length; i++){
			mainItems[i].SetActive(false);
		}
		for(i = 0; i < trackItems.Length; i++){
			trackItems[i].SetActive(false);
		}
		for(i = 0; i < carItems.Length; i++){
			carItems[i].SetActive(false);
		}
		for(i = 0; i < carButtons.Length; i++){
			carButtons[i].SetActive(false);
		}
		
		if(stage == 0){
			for(i = 0; i < titleItems.Length; i++){
				titleItems[i].SetActive(true);
			}
		}else if(stage == 1){
			for(i = 0; i < mainItems.Length; i++){
				mainItems[i].SetActive(true);
			}
		}else if(stage == 2){
			for(i = 0; i < trackItems.Length; i++){
				trackItems[i].SetActive(true);
			}
		}if(stage == 3){	
			for(i = 0; i < carItems.Length; i++){
				carItems[i].SetActive(true);
			}
		}
	}
	
	public virtual void ChooseCar(){
		selectCar.changeCarColor(PlayerPrefs.GetInt("BuggyColor"));
		selectCar.changeCarEngine(
			PlayerPrefs.GetInt("CarAcceleration"),
			PlayerPrefs.GetInt("CarTopspeed"),
			PlayerPrefs.GetInt("CarHandling"),
			PlayerPrefs.GetInt("CarHealth")
			);
		selectCar.changeMissile(
			PlayerPrefs.GetInt("MissileDamage"),
			PlayerPrefs.GetInt("MissileLifespan"),
			PlayerPrefs.GetInt("MissileAccuracy")
			
			);
		selectCar.changeLaser(
			PlayerPrefs.GetInt("MinigunDamage"),
			PlayerPrefs.GetInt("MinigunAmmo"),
			PlayerPrefs.GetInt("MinigunAccuracy")
			);
		selectCar.changeBoost(
			PlayerPrefs.GetInt("BoostForce"),
			PlayerPrefs.GetInt("BoostFuel"),
			PlayerPrefs.GetInt("BoostDamage")
		);
	}
}
