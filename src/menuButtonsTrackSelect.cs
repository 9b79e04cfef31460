/*
 * Track selection buttons, where each instance is flagged as one of the tracks or as the next
 * button. The chosen track is stored as a Track and Route pair: track1 is 0,0, track2 is 1,0,
 * track3 is 0,1 and track4 is 1,1, and HighestLevel gates track2 to track4. Start finds the
 * difficulty displays, the click sound and the orbit camera, then resets every difficulty display
 * and highlights the stored track. A click turns the camera to the track and shows its difficulty;
 * if the track is unlocked, it also stores the track along with that track's saved AI level.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class menuButtonsTrackSelect : MonoBehaviour {

public bool track1;
public bool track2;
public bool track3;
public bool track4;
public bool track5;
public bool next;
public GameObject selectBuggyButtons;
public GameObject selectBuggy;
public GameObject guiLevelSelect;
public GameObject guiLevelSelectButtons;
public GameObject t1diff;
public GameObject t2diff;
public GameObject t3diff;
public GameObject t4diff;
public GameObject clickEnter;
public  GameObject camGO;
public  CamMouseOrbit cam;

public int HighestLevel;

public GameObject unlockGO;

/// <summary>
/// OnEnable runs before Start, so on the first enable HighestLevel still holds its Inspector value;
/// later enables use the value Start read from PlayerPrefs.
/// </summary>
public void OnEnable(){
	if(HighestLevel >= 1 && track2)
		unlockGO.SetActive(false);
	if(HighestLevel >= 2 && track3)
		unlockGO.SetActive(false);
	if(HighestLevel >= 3 && track4)
		unlockGO.SetActive(false);
}

public IEnumerator Start () {
  HighestLevel = PlayerPrefs.GetInt("HighestLevel");
  if(HighestLevel >= 1 && track2)
	unlockGO.SetActive(false);
if(HighestLevel >= 2 && track3)
	unlockGO.SetActive(false);
if(HighestLevel >= 3 && track4)
	unlockGO.SetActive(false);
  t1diff = GameObject.Find("TrackSelect/track1difficulty");
  t2diff = GameObject.Find("TrackSelect/track2difficulty");
  t3diff = GameObject.Find("TrackSelect/track3difficulty");
  t4diff = GameObject.Find("TrackSelect/track4difficulty");
  clickEnter = GameObject.Find("clickEnter");
  guiLevelSelect = GameObject.Find("TrackSelect");
  camGO = GameObject.Find("Main Camera");
  cam = camGO.GetComponent<CamMouseOrbit>();
  // When all buttons start in the same frame, every instance's reset runs about 0.05 seconds in
  // and every highlight about 0.1 seconds in, so no renderNormal arrives after a renderFront.
  yield return new WaitForSeconds (0.05f);
  deActivateDiff();
  yield return new WaitForSeconds (0.05f);
  startDiff();
}

/// <summary>
/// Only the button matching the stored pair acts here: it turns green, rotates the camera to its
/// angle, and brings its difficulty display to the front.
/// </summary>
public void startDiff(){
if(PlayerPrefs.GetInt("Track") == 0 && PlayerPrefs.GetInt("Route") == 0 && track1) {
renderer.material.color = Color.green;
StartCoroutine(cam.SetRotation(82));
t1diff.BroadcastMessage("renderFront");
}
if(PlayerPrefs.GetInt("Track") == 1 && PlayerPrefs.GetInt("Route") == 0 && track2) {
renderer.material.color = Color.green;
StartCoroutine(cam.SetRotation(10));
t2diff.BroadcastMessage("renderFront");
}
if(PlayerPrefs.GetInt("Track") == 0 && PlayerPrefs.GetInt("Route") == 1 && track3) {
renderer.material.color = Color.green;
StartCoroutine(cam.SetRotation(-62));
t3diff.BroadcastMessage("renderFront");
}
if(PlayerPrefs.GetInt("Track") == 1 && PlayerPrefs.GetInt("Route") == 1 && track4) {
renderer.material.color = Color.green;
StartCoroutine(cam.SetRotation(-134));
t4diff.BroadcastMessage("renderFront");
}	
}

public void deActivateDiff () {
  if(t1diff)
    t1diff.BroadcastMessage ("renderNormal");
  if(t2diff)
    t2diff.BroadcastMessage ("renderNormal");
  if(t3diff)
    t3diff.BroadcastMessage ("renderNormal");
  if(t4diff)
    t4diff.BroadcastMessage ("renderNormal");
  
// Any button that received revertColor is turned green again here when it matches the stored Track
// and Route, so the selected track stays marked.
if(PlayerPrefs.GetInt("Track") == 0 && PlayerPrefs.GetInt("Route") == 0 && track1) renderer.material.color = Color.green;
if(PlayerPrefs.GetInt("Track") == 1 && PlayerPrefs.GetInt("Route") == 0 && track2) renderer.material.color = Color.green;
if(PlayerPrefs.GetInt("Track") == 0 && PlayerPrefs.GetInt("Route") == 1 && track3) renderer.material.color = Color.green;
if(PlayerPrefs.GetInt("Track") == 1 && PlayerPrefs.GetInt("Route") == 1 && track4) renderer.material.color = Color.green;
}

public void OnMouseDown(){
  clickEnter.audio.Play();
if(track1){
  StartCoroutine(cam.SetRotation(82));
  PlayerPrefs.SetInt("Track", 0);
  PlayerPrefs.SetInt("Route", 0);
  PlayerPrefs.SetInt("AILevel", PlayerPrefs.GetInt("T1CURLVL"));
  renderer.material.color = Color.green;
  guiLevelSelectButtons.BroadcastMessage("revertColor");
  deActivateDiff();
  t1diff.BroadcastMessage("renderFront");
  }
// A locked track still turns the camera and shows its difficulty but leaves the stored selection
// unchanged; track2 unlocks when HighestLevel is at least 1.
if(track2){
  StartCoroutine(cam.SetRotation(10));
  if(HighestLevel > 0){
    PlayerPrefs.SetInt("Track", 1);
    PlayerPrefs.SetInt("Route", 0);
    PlayerPrefs.SetInt("AILevel", PlayerPrefs.GetInt("T2CURLVL"));
    renderer.material.color = Color.green;
    guiLevelSelectButtons.BroadcastMessage("revertColor");
  } 
  deActivateDiff();
  t2diff.BroadcastMessage("renderFront");
  }
if(track3){
  StartCoroutine(cam.SetRotation(-62));
  if(HighestLevel > 1){
    PlayerPrefs.SetInt("Track", 0);
    PlayerPrefs.SetInt("Route", 1);
    PlayerPrefs.SetInt("AILevel", PlayerPrefs.GetInt("T3CURLVL"));
    renderer.material.color = Color.green;
    guiLevelSelectButtons.BroadcastMessage("revertColor");
  } 
  deActivateDiff();
  t3diff.BroadcastMessage("renderFront");
  }
    if(track4){
  StartCoroutine(cam.SetRotation(-134));
  if(HighestLevel > 2){
    PlayerPrefs.SetInt("Track", 1);
    PlayerPrefs.SetInt("Route", 1);
    PlayerPrefs.SetInt("AILevel", PlayerPrefs.GetInt("T4CURLVL"));
    renderer.material.color = Color.green;
    guiLevelSelectButtons.BroadcastMessage("revertColor");
  } 
  deActivateDiff();
  t4diff.BroadcastMessage("renderFront");
  }
// Swaps the track select screen for the buggy select screen.
if(next){
selectBuggy.SetActive(true);
selectBuggyButtons.SetActive(true);
guiLevelSelect.SetActive(false);
guiLevelSelectButtons.SetActive(false);
}
}
/// <summary>
/// Sets black at alpha 0.525; deActivateDiff then turns the stored track's button green again.
/// </summary>
public void revertColor(){renderer.material.color = new Color(0,0,0,0.525f);}
}
