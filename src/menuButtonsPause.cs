/*
 * Handles clicks on in-race and pause-menu buttons; each bool flag set on the instance adds one
 * action, and all set flags run in order on a click. Awake applies the saved car colour and finds
 * the loading screen and tilt controls under GuiCam. Scene changes first move the loading screen
 * to its parent's origin so it shows while the level loads, and store MenuStage so the menu scene
 * reopens on the track or car page.
 */
using UnityEngine;

[System.Serializable]
public class menuButtonsPause : MonoBehaviour {

	public bool Left ;
	public bool Right ;
	public bool Retry ;
	public bool startRace ;
	public bool carSelect ;
	public bool PauseButton ;
	public bool returnButton ;
	public bool resetCarButton ;
	public bool trackSelect ;
	public bool rules ;
	public bool tutorialOK ;
	
	public GameObject tutorial ;
	public CarCustomization selectCar ;
	public CarPosition carPos ;
	public int currentColor ;
	public int colorsLength ;
	public GameObject pauseMenu ;
	public GameObject loadingScreen ;
	public GameObject tiltDisplay ;
	public GameObject tiltBG ;
   
   public virtual void Awake() {
   		currentColor = PlayerPrefs.GetInt("BuggyColor");
		if(selectCar){
			selectCar.changeCarColor(currentColor);
			
			colorsLength = selectCar.materials.Length;
		}
		
		loadingScreen = GameObject.Find("GuiCam/LoadingBG");
		
		// The tilt objects are looked up only when tiltBG was not assigned in the Inspector.
		if (!tiltBG){
			tiltBG = GameObject.Find("GuiCam/tiltBG");
			tiltDisplay = GameObject.Find("GuiCam/tiltDisplay");
		}

   }

	public virtual void Update() {
	}
	
	public virtual void OnMouseDown(){
		if(trackSelect){
			Vector3 pos = loadingScreen.transform.localPosition;
			pos.x = 0;
			loadingScreen.transform.localPosition = pos;
			pos = loadingScreen.transform.localPosition;
			pos.y = 0;
			loadingScreen.transform.localPosition = pos;
			PlayerPrefs.SetInt("MenuStage", 2);
			Application.LoadLevel(0);
		} if(resetCarButton){
			carPos.flipCar();
		}
		
		if(returnButton){
			if (PlayerPrefs.GetInt("NoSound") == 0)
				AudioListener.volume = 1;
			
			Time.timeScale = 1;
			pauseMenu.SetActiveRecursively(false);
			tiltDisplay.SetActive(true);
			tiltBG.SetActive(true);
		}
		
		// Pause shows the menu, scales time to nearly zero and, unless sound is off, drops volume
		// to 0.2; returnButton undoes each step.
		if(PauseButton){
			pauseMenu.SetActiveRecursively(true);
			Time.timeScale = .0000001f;
			if (PlayerPrefs.GetInt("NoSound") == 0)
				AudioListener.volume = .2f;
			tiltDisplay.SetActive(false);
			tiltBG.SetActive(false);
		}
		
		if(Retry){
			Vector3 pos = loadingScreen.transform.localPosition;
			pos.x = 0;
			loadingScreen.transform.localPosition = pos;
			pos = loadingScreen.transform.localPosition;
			pos.y = 0;
			loadingScreen.transform.localPosition = pos;
			Application.LoadLevel(Application.loadedLevel);
		}
		
		// startRace loads scene 1 directly, without the loading screen or a MenuStage.
		if(startRace){
			Application.LoadLevel(1);
		}
		
		if(carSelect){
			Vector3 pos = loadingScreen.transform.localPosition;
			pos.x = 0;
			loadingScreen.transform.localPosition = pos;
			pos = loadingScreen.transform.localPosition;
			pos.y = 0;
			loadingScreen.transform.localPosition = pos;
			PlayerPrefs.SetInt("MenuStage", 3);
			Application.LoadLevel(0);
		}
		if(trackSelect){
			Vector3 pos = loadingScreen.transform.localPosition;
			pos.x = 0;
			loadingScreen.transform.localPosition = pos;
			pos = loadingScreen.transform.localPosition;
			pos.y = 0;
			loadingScreen.transform.localPosition = pos;
			PlayerPrefs.SetInt("MenuStage", 2);
			Application.LoadLevel(0);
		}
		
		// Rules swaps the pause menu and tilt controls for the tutorial; tutorialOK hides it and
		// sets time back to normal speed.
		if(rules){
			tutorial.SetActive(true);
			tiltDisplay.SetActive(false);
			tiltBG.SetActive(false);
			pauseMenu.SetActiveRecursively(false);
			
	
		}
		
		if(tutorialOK){
			Time.timeScale = 1;
			tiltBG.SetActive(true);
			tiltDisplay.SetActive(true);
			tutorial.SetActive(false);
		}

	}
}
