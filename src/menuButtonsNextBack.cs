/*
 * Plays the shared click sound and, according to its flags, moves the assigned GameMainMenu to its
 * next or previous stage.
 */
using UnityEngine;

[System.Serializable]
public class menuButtonsNextBack : MonoBehaviour {
public bool next;
public bool back;
 
public GameMainMenu mainMenu;

public GameObject clickEnter;

public void Start() {
clickEnter = GameObject.Find("clickEnter");
}


public void OnMouseDown(){
  clickEnter.audio.Play();
  if(next)
    mainMenu.nextStage();
  if(back)
    mainMenu.backStage();
}
}
