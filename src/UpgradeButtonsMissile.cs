/*
 * Sells missile upgrades for the integer "Currency" player preference; the Damage, Lifespan and
 * Accuracy flags map to the keys MissileDamage, MissileLifespan and MissileAccuracy. Each time the
 * object is enabled, it finds the object tagged "Player" and sends the saved levels to its
 * CarCustomization through changeMissile. A click buys each flagged stat it can afford, resends
 * all three levels, stores the reduced currency and asks the HighScores_js component on the
 * "DBController" object to save upgrades.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeButtonsMissile : MonoBehaviour {

public GameObject selectCarGO;
public CarCustomization selectCar;

public bool Damage;
public bool Lifespan;
public bool Accuracy;

public void OnEnable(){
	
	selectCarGO = GameObject.FindGameObjectWithTag("Player");
	selectCar = (CarCustomization)selectCarGO.GetComponent("CarCustomization");
	selectCar.changeMissile(PlayerPrefs.GetInt("MissileDamage"), PlayerPrefs.GetInt("MissileLifespan"), PlayerPrefs.GetInt("MissileAccuracy"));
}
public void Update () {
      
}

public void OnMouseDown () {
int currency = PlayerPrefs.GetInt("Currency");

// A level costs (level + 1) * 200, and only levels below 10 can be bought: with 1000 currency at
// level 4, the 1000 cost is paid and 0 is left for later stats in this click.
if(Damage && ((PlayerPrefs.GetInt("MissileDamage")+1)*200) <= currency && PlayerPrefs.GetInt("MissileDamage") < 10){
currency -= ((PlayerPrefs.GetInt("MissileDamage")+1)*200);
int number = PlayerPrefs.GetInt("MissileDamage");
number++;
PlayerPrefs.SetInt("MissileDamage", number);
selectCar.changeMissile(PlayerPrefs.GetInt("MissileDamage"), PlayerPrefs.GetInt("MissileLifespan"), PlayerPrefs.GetInt("MissileAccuracy"));
}
if(Lifespan && ((PlayerPrefs.GetInt("MissileLifespan")+1)*200) <= currency && PlayerPrefs.GetInt("MissileLifespan") < 10){
currency -= ((PlayerPrefs.GetInt("MissileLifespan")+1)*200);
int number2 = PlayerPrefs.GetInt("MissileLifespan");
number2++;
PlayerPrefs.SetInt("MissileLifespan", number2);
selectCar.changeMissile(PlayerPrefs.GetInt("MissileDamage"), PlayerPrefs.GetInt("MissileLifespan"), PlayerPrefs.GetInt("MissileAccuracy"));
}
if(Accuracy && ((PlayerPrefs.GetInt("MissileAccuracy")+1)*200) <= currency && PlayerPrefs.GetInt("MissileAccuracy") < 10){
currency -= ((PlayerPrefs.GetInt("MissileAccuracy")+1)*200);
int number3 = PlayerPrefs.GetInt("MissileAccuracy");
number3++;
PlayerPrefs.SetInt("MissileAccuracy", number3);
selectCar.changeMissile(PlayerPrefs.GetInt("MissileDamage"), PlayerPrefs.GetInt("MissileLifespan"), PlayerPrefs.GetInt("MissileAccuracy"));
}
PlayerPrefs.SetInt("Currency", currency);
GameObject DB = GameObject.FindWithTag("DBController");
DB.GetComponent<HighScores_js>().saveUpgrades();
}
}
