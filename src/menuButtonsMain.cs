/*
 * Drives the main menu buttons; each instance has flags that say what its click does, and one
 * object may carry several. Every click hides the announcement, closes any assigned popup panels
 * and plays the click sound. It then swaps the title for the main buttons, opens track selection,
 * opens the login dialog, toggles a panel, or quits.
 */
using UnityEngine;

[System.Serializable]
public class menuButtonsMain : MonoBehaviour {

public bool touchToStart;
public bool singleP;
public bool multiP;
public bool Options;
public bool Credits;
public bool MoreGames;
public bool login;
public bool removeAds;
public bool exit;
public GameObject loginDialog;
public GameObject optionPanel;
public GameObject credits;
public GameObject clickEnter;
public GameObject gems;
public GameObject mainMenuButtons;
public GameObject guiLevelSelect;
public GameObject guiLevelSelectButtons;
public GameObject title;
public GameObject titleButtons;
public GameObject announcement;
public GameObject adPanel;

public void Awake(){
clickEnter = GameObject.Find("clickEnter");
announcement = GameObject.Find("GuiCamera/ButtonsRightAlign/mainMenu/Announcement");
// A title-screen button hides the gems display until it is clicked.
if(touchToStart)
  gems.SetActive(false);
}

public void OnMouseDown(){

  announcement.SetActive(false);

  if(exit)
   Application.Quit();
   
  if(optionPanel)
    optionPanel.SetActive(false);

  if(credits)
    credits.SetActive(false);
    
  if(loginDialog)
    loginDialog.SetActive(false);
      
  if(adPanel)
    adPanel.SetActive(false);
      
  clickEnter.audio.Play();
  
  if(touchToStart){
   gems.SetActive(true);
   mainMenuButtons.SetActive(true);
   title.SetActive(false);
   titleButtons.SetActive(false);
  }
  if(singleP){
   guiLevelSelect.SetActive(true);
   guiLevelSelectButtons.SetActive(true);
   title.SetActive(false);
   titleButtons.SetActive(false);
  }
  if(login){
   loginDialog.SetActive(true);
  }
  if(Options){
    // Every assigned popup was closed above, so this check finds the panel inactive and the click
    // opens it; the same holds for the credits and ad panels below.
    if(optionPanel.active)
      optionPanel.SetActive (false);
    else
      optionPanel.SetActive (true);
    }
  if(Credits){
    if(credits.active)
      credits.SetActive (false);
    else
      credits.SetActive (true);
    }
    if(removeAds){
    if(adPanel.active)
      adPanel.SetActive (false);
    else
      adPanel.SetActive (true);
    }
}
}
