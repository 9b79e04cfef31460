/*
 * Handles clicks on a menu button whose flags choose what it does: start the race, switch on a
 * weapon and its menu entry, show the car menu, or step through buggy colours. Start finds the
 * shared menu objects and, for a colour button, builds arr from the material numbers the player
 * has unlocked according to saved max-level values. Each click plays the click sound, and any
 * button other than start first deactivates the children of the power-ups and menus objects before
 * the selected flags reactivate theirs.
 */
using UnityEngine;

public class menuButtonsUpgrade : MonoBehaviour {
	public bool missileSelect;
	public bool minigunSelect;
	public bool boostSelect;
	public bool shieldSelect;
	public bool mineSelect;
	public bool bodySelect;
	public bool colorSelect;
	public bool carSelect;
	public bool startRace;
	public GameObject missileLauncher;
	public GameObject minigun;
	public GameObject boost;
	public GameObject shield;
	public GameObject mine;
	public GameObject menuBoost;
	public GameObject menuMine;
	public GameObject menuMinigun;
	public GameObject menuMissile;
	public GameObject menuShield;
	public GameObject menuCar;
	public GameObject menus;
	public GameObject powerUps;
	public CarCustomization selectCar;
	public GameObject clickEnter;
	public int currentColor;
	public int colorsLength;
	public UnityScript.Lang.Array arr;
	public GameObject loadingScreen;

	// Use this for initialization
	void Start () {
		loadingScreen = GameObject.Find("GuiCamera/LoadingBG");
		clickEnter = GameObject.Find("clickEnter");
		if (selectCar){
			currentColor = PlayerPrefs.GetInt("BuggyColor");
			selectCar.changeCarColor(currentColor);
			colorsLength = selectCar.materials.Length;
		}
		menus = GameObject.FindWithTag("Menus");
		if (colorSelect){
			// Material numbers 0 and 1 are always present; each later one is added only when its
			// saved level value passes the given threshold, so arr stays in ascending order.
			arr = new UnityScript.Lang.Array();
			arr.Push(0);
			arr.Push(1);
			if (PlayerPrefs.GetInt("T2MAXLVL") > 2) arr.Push(2);
			if (PlayerPrefs.GetInt("T1MAXLVL") > 0) arr.Push(3);
			if (PlayerPrefs.GetInt("T3MAXLVL") > 4) arr.Push(4);
			if (PlayerPrefs.GetInt("T2MAXLVL") > 5) arr.Push(5);
			if (PlayerPrefs.GetInt("T1MAXLVL") > 3) arr.Push(6);
			if (PlayerPrefs.GetInt("T3MAXLVL") > 7) arr.Push(7);
			if (PlayerPrefs.GetInt("T4MAXLVL") > 6) arr.Push(8);
			if (PlayerPrefs.GetInt("T4MAXLVL") > 9) arr.Push(9);
			// The saved colour is a material number; turn it back into its index in arr.
			int savedColor = currentColor;
			for (int i = 0; i < arr.length; i++) if ((int)arr[i] == savedColor) currentColor = i;
		}
	}

	void OnMouseDown(){
		clickEnter.audio.Play();
		if (startRace){
			// Moves the loading screen to local x and y of zero before loading, so it shows while
			// the level loads.
			var screenPos = loadingScreen.transform.localPosition;
			screenPos.x = 0;
			loadingScreen.transform.localPosition = screenPos;
			screenPos = loadingScreen.transform.localPosition;
			screenPos.y = 0;
			loadingScreen.transform.localPosition = screenPos;
			int track = PlayerPrefs.GetInt("Track");
			int route = PlayerPrefs.GetInt("Route");
			// Track and route pick the scene index: 0/0 gives 1, 0/1 gives 2, 1/0 gives 3, and any
			// other pair gives 4.
			if (track == 0 && route == 0){
				Application.LoadLevel(1);
			}else if (track == 0 && route == 1){
				Application.LoadLevel(2);
			}else if (track == 1 && route == 0){
				Application.LoadLevel(3);
			}else{
				Application.LoadLevel(4);
			}
		}else{
			// Deactivates every child but keeps the parent objects active, so only what the flags
			// below enable stays visible.
			powerUps.SetActiveRecursively(false);
			powerUps.SetActive(true);
			menus.SetActiveRecursively(false);
			menus.SetActive(true);
		}
		if (missileSelect){
			missileLauncher.SetActive(true);
			menuMissile.SetActiveRecursively(true);
		}
		if (minigunSelect){
			minigun.SetActiveRecursively(true);
			menuMinigun.SetActiveRecursively(true);
		}
		if (boostSelect){
			boost.SetActiveRecursively(true);
			menuBoost.SetActiveRecursively(true);
		}
		if (shieldSelect){
			shield.SetActive(true);
			menuShield.SetActiveRecursively(true);
		}
		if (mineSelect){
			mine.SetActive(true);
			menuMine.SetActiveRecursively(true);
		}
		if (carSelect) menuCar.SetActiveRecursively(true);
		if (colorSelect){
			// Wraps to the first entry: with arr holding 0, 1 and 3, index 2 steps back to 0.
			if (currentColor < arr.length - 1){
				currentColor++;
			}else{
				currentColor = 0;
			}
			// The stored value is the material number from arr, which Start turns back into its
			// index.
			PlayerPrefs.SetInt("BuggyColor", (int)arr[currentColor]);
			selectCar.changeCarColor((int)arr[currentColor]);
		}
	}
}
