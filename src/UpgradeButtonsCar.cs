/*
 * Sells car stat upgrades for the integer "Currency" player preference, with each stat stored as a
 * level in PlayerPrefs under its own key. Inspector flags choose which of the four stats a clicked
 * object buys. On enable it finds the click sound and the object tagged "Player", then pushes all
 * four saved levels to that object's CarCustomization so the car shows them before any purchase. A
 * click buys each flagged stat it can afford, pushes the levels again, stores the currency, then
 * asks the HighScores_js component on the "DBController" object to save upgrades.
 */
using UnityEngine;

[System.Serializable]
public class UpgradeButtonsCar : MonoBehaviour {

public GameObject clickEnter;
public GameObject selectCarGO;
public CarCustomization selectCar;

public bool carAcceleration;
public bool CarTopspeed;
public bool CarHandling;
public bool CarHealth;

public void OnEnable(){
	clickEnter = GameObject.Find("clickEnter");
	selectCarGO = GameObject.FindGameObjectWithTag("Player");
	selectCar = (CarCustomization)selectCarGO.GetComponent("CarCustomization");
	// Missing keys read as 0, so on a first run every stat is applied at level 0.
	selectCar.changeCarEngine(PlayerPrefs.GetInt("CarAcceleration"), PlayerPrefs.GetInt("CarTopspeed"), PlayerPrefs.GetInt("CarHandling"), PlayerPrefs.GetInt("CarHealth"));
}
public void Update () {
      
}

public void OnMouseDown () {
clickEnter.audio.Play();
int currency = PlayerPrefs.GetInt("Currency");

// A level costs (level + 1) * 200 and stops at 10: going from level 0 to 1 costs 200, level 9 to
// 10 costs 2000, and all ten levels cost 11000.
if(carAcceleration && ((PlayerPrefs.GetInt("CarAcceleration")+1)*200) <= currency && PlayerPrefs.GetInt("CarAcceleration") < 10){
currency -= ((PlayerPrefs.GetInt("CarAcceleration")+1)*200);
int number = PlayerPrefs.GetInt("CarAcceleration");
number++;
PlayerPrefs.SetInt("CarAcceleration", number);
selectCar.changeCarEngine(PlayerPrefs.GetInt("CarAcceleration"), PlayerPrefs.GetInt("CarTopspeed"), PlayerPrefs.GetInt("CarHandling"), PlayerPrefs.GetInt("CarHealth"));
}
if(CarTopspeed && ((PlayerPrefs.GetInt("CarTopspeed")+1)*200) <= currency && PlayerPrefs.GetInt("CarTopspeed") < 10){
currency -= ((PlayerPrefs.GetInt("CarTopspeed")+1)*200);
int number2 = PlayerPrefs.GetInt("CarTopspeed");
number2++;
PlayerPrefs.SetInt("CarTopspeed", number2);
selectCar.changeCarEngine(PlayerPrefs.GetInt("CarAcceleration"), PlayerPrefs.GetInt("CarTopspeed"), PlayerPrefs.GetInt("CarHandling"), PlayerPrefs.GetInt("CarHealth"));
}
if(CarHandling && ((PlayerPrefs.GetInt("CarHandling")+1)*200) <= currency && PlayerPrefs.GetInt("CarHandling") < 10){
currency -= ((PlayerPrefs.GetInt("CarHandling")+1)*200);
int number3 = PlayerPrefs.GetInt("CarHandling");
number3++;
PlayerPrefs.SetInt("CarHandling", number3);
selectCar.changeCarEngine(PlayerPrefs.GetInt("CarAcceleration"), PlayerPrefs.GetInt("CarTopspeed"), PlayerPrefs.GetInt("CarHandling"), PlayerPrefs.GetInt("CarHealth"));
}
if(CarHealth && ((PlayerPrefs.GetInt("CarHealth")+1)*200) <= currency && PlayerPrefs.GetInt("CarHealth") < 10){
currency -= ((PlayerPrefs.GetInt("CarHealth")+1)*200);
int number4 = PlayerPrefs.GetInt("CarHealth");
number4++;
PlayerPrefs.SetInt("CarHealth", number4);
selectCar.changeCarEngine(PlayerPrefs.GetInt("CarAcceleration"), PlayerPrefs.GetInt("CarTopspeed"), PlayerPrefs.GetInt("CarHandling"), PlayerPrefs.GetInt("CarHealth"));
}
// Currency is stored once, after every check, so a second purchase in the same click is tested
// against the already reduced local value.
PlayerPrefs.SetInt("Currency", currency);
GameObject DB = GameObject.FindWithTag("DBController");
DB.GetComponent<HighScores_js>().saveUpgrades();
}
}
