/*
 * Sells minigun upgrades for the integer "Currency" player preference, with one level per stat
 * kept in PlayerPrefs under MinigunDamage, MinigunAmmo and MinigunAccuracy. Start finds the object
 * tagged "Player" and sends the saved levels to its CarCustomization through changeLaser. Each
 * click buys every flagged stat it can afford, resends all three levels, stores the currency and
 * asks the HighScores_js component on the "DBController" object to save upgrades. Unlike the car
 * buttons, it plays no click sound.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeButtonsLaser : MonoBehaviour {

public GameObject selectCarGO;
public CarCustomization selectCar;

public bool MinigunDamage;
public bool MinigunAmmo;
public bool MinigunAccuracy;

public void Start () {
selectCarGO = GameObject.FindGameObjectWithTag("Player");
selectCar = (CarCustomization)selectCarGO.GetComponent("CarCustomization");
selectCar.changeLaser(PlayerPrefs.GetInt("MinigunDamage"), PlayerPrefs.GetInt("MinigunAmmo"), PlayerPrefs.GetInt("MinigunAccuracy"));
}

public void Update () {
      
}

public void OnMouseDown () {
int currency = PlayerPrefs.GetInt("Currency");

// The cost is (level + 1) * 200 with a cap of 10, so going from level 3 to 4 costs 800.
if(MinigunDamage && ((PlayerPrefs.GetInt("MinigunDamage")+1)*200) <= currency && PlayerPrefs.GetInt("MinigunDamage") < 10){
currency -= ((PlayerPrefs.GetInt("MinigunDamage")+1)*200);
int number = PlayerPrefs.GetInt("MinigunDamage");
number++;
PlayerPrefs.SetInt("MinigunDamage", number);
selectCar.changeLaser(PlayerPrefs.GetInt("MinigunDamage"), PlayerPrefs.GetInt("MinigunAmmo"), PlayerPrefs.GetInt("MinigunAccuracy"));
}
if(MinigunAmmo && ((PlayerPrefs.GetInt("MinigunAmmo")+1)*200) <= currency && PlayerPrefs.GetInt("MinigunAmmo") < 10){
currency -= ((PlayerPrefs.GetInt("MinigunAmmo")+1)*200);
int number2 = PlayerPrefs.GetInt("MinigunAmmo");
number2++;
PlayerPrefs.SetInt("MinigunAmmo", number2);
selectCar.changeLaser(PlayerPrefs.GetInt("MinigunDamage"), PlayerPrefs.GetInt("MinigunAmmo"), PlayerPrefs.GetInt("MinigunAccuracy"));
}
if(MinigunAccuracy && ((PlayerPrefs.GetInt("MinigunAccuracy")+1)*200) <= currency && PlayerPrefs.GetInt("MinigunAccuracy") < 10){
currency -= ((PlayerPrefs.GetInt("MinigunAccuracy")+1)*200);
int number3 = PlayerPrefs.GetInt("MinigunAccuracy");
number3++;
PlayerPrefs.SetInt("MinigunAccuracy", number3);
selectCar.changeLaser(PlayerPrefs.GetInt("MinigunDamage"), PlayerPrefs.GetInt("MinigunAmmo"), PlayerPrefs.GetInt("MinigunAccuracy"));
}
// This is written after all checks, so currency spent earlier in this click counts against later
// stats.
PlayerPrefs.SetInt("Currency", currency);
GameObject DB = GameObject.FindWithTag("DBController");
DB.GetComponent<HighScores_js>().saveUpgrades();
}
}
