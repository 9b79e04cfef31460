/*
 * Plays the shared click sound and forwards the click, according to its flags, as a removeAds,
 * gems10 or gems30 SendMessage to the object named inAppController found in Start.
 */
using UnityEngine;

[System.Serializable]
public class menuButtonsRemoveAds : MonoBehaviour {

public bool removeAds;
public bool gems10;
public bool gems30;

public GameObject clickEnter;
public GameObject inAppControl;

public void Start () {
  clickEnter = GameObject.Find("clickEnter");
  inAppControl = GameObject.Find("inAppController");
}

public void OnMouseDown(){
  clickEnter.audio.Play();
  if(removeAds){
    inAppControl.SendMessage("removeAds");
  }if(gems10){
    inAppControl.SendMessage("gems10");
  }if(gems30){
    inAppControl.SendMessage("gems30");
  }
}
}
