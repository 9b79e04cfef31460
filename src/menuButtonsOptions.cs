/*
 * Options menu buttons whose labels and PlayerPrefs values cycle on click: sound on or off, touch
 * or tilt steering, high or low tilt sensitivity, and a resolution of high, medium or low. Start
 * writes each flagged label from the stored value. A click advances the value, saves it, and
 * applies the sound volume or screen resolution at once.
 */
using UnityEngine;

[System.Serializable]
public class menuButtonsOptions : MonoBehaviour {

public bool sound;
public bool steering;
public bool resolution;
public bool tiltSensitivity;

public TextMesh soundText;
public TextMesh steeringText;
public TextMesh resolutionText;
public GameObject clickEnter;
public TextMesh tiltText;

public void Start () {
	
clickEnter = GameObject.Find("clickEnter");

// Missing keys read as 0, so sound shows ON, steering TILT, sensitivity LOW and resolution HIGH;
// any other stored value leaves the label untouched.
if(sound && PlayerPrefs.GetInt("NoSound") == 1)
	soundText.text = "OFF";
else if(sound && PlayerPrefs.GetInt("NoSound") == 0)
	soundText.text = "ON";


if(steering && PlayerPrefs.GetInt("Steering") == 1)
	steeringText.text = "TOUCH";
else if(steering && PlayerPrefs.GetInt("Steering") == 0)
	steeringText.text = "TILT";

if(tiltSensitivity && PlayerPrefs.GetInt("TiltSensitivity") == 1)
	tiltText.text = "HIGH";
else if(tiltSensitivity && PlayerPrefs.GetInt("TiltSensitivity") == 0)
	tiltText.text = "LOW";
	
if(resolution && PlayerPrefs.GetInt("Resolution") == 2)
	resolutionText.text = "LOW";
else if(resolution && PlayerPrefs.GetInt("Resolution") == 1)
	resolutionText.text = "MEDIUM";
	else if(resolution && PlayerPrefs.GetInt("Resolution") == 0)
	resolutionText.text = "HIGH";
	
	

}

public void OnMouseDown(){
	clickEnter.audio.Play();
  // The else-if matters: with two plain ifs, the second test would see the value just written and
  // flip it straight back.
  if(sound && PlayerPrefs.GetInt("NoSound") == 1){
    soundText.text = "ON";
    PlayerPrefs.SetInt("NoSound", 0);
    // AudioListener.volume is global, so this mutes or restores all game audio.
    AudioListener.volume = 1;
  }else if(sound && PlayerPrefs.GetInt("NoSound") == 0){
    soundText.text = "OFF";
    PlayerPrefs.SetInt("NoSound", 1);
    AudioListener.volume = 0;
  }
  
  if(steering && PlayerPrefs.GetInt("Steering") == 1){
    steeringText.text = "TILT";
    PlayerPrefs.SetInt("Steering", 0);
  }else if(steering && PlayerPrefs.GetInt("Steering") == 0){
    steeringText.text = "TOUCH";
    PlayerPrefs.SetInt("Steering", 1);
  }
  
  if(tiltSensitivity && PlayerPrefs.GetInt("TiltSensitivity") == 1){
    tiltText.text = "LOW";
    PlayerPrefs.SetInt("TiltSensitivity", 0);
  }else if(tiltSensitivity && PlayerPrefs.GetInt("TiltSensitivity") == 0){
    tiltText.text = "HIGH";
    PlayerPrefs.SetInt("TiltSensitivity", 1);
  }
  
	
	// Cycles from 0 HIGH to 1 MEDIUM to 2 LOW and back to HIGH, saving the new value before
	// changeResolution reads it.
	if(resolution && PlayerPrefs.GetInt("Resolution") == 2){
    resolutionText.text = "HIGH";
    PlayerPrefs.SetInt("Resolution", 0);
    changeResolution();
  }else if(resolution && PlayerPrefs.GetInt("Resolution") == 1){
    resolutionText.text = "LOW";
    PlayerPrefs.SetInt("Resolution", 2);
    changeResolution();
  }else if(resolution && PlayerPrefs.GetInt("Resolution") == 0){
    resolutionText.text = "MEDIUM";
    PlayerPrefs.SetInt("Resolution", 1);
    changeResolution();
  }
}

/// <summary>
/// Scales the stored ResolutionX and ResolutionY and always requests full screen: with 1920 by 1080
/// stored, medium gives 1536 by 864 and low gives 960 by 540; any other value changes nothing.
/// </summary>
public void changeResolution(){
    if(PlayerPrefs.GetInt("Resolution") == 2)
	Screen.SetResolution((int)(PlayerPrefs.GetInt("ResolutionX")*0.5f),(int)(PlayerPrefs.GetInt("ResolutionY")*0.5f), true);
    else if(PlayerPrefs.GetInt("Resolution") == 1)
	Screen.SetResolution((int)(PlayerPrefs.GetInt("ResolutionX")*0.8f),(int)(PlayerPrefs.GetInt("ResolutionY")*0.8f), true);
    else if(PlayerPrefs.GetInt("Resolution") == 0)
	Screen.SetResolution(PlayerPrefs.GetInt("ResolutionX"),PlayerPrefs.GetInt("ResolutionY"), true);
}
}
