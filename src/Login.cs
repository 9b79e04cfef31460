/*
 * Shows a name box used for time tables: Start loads a saved non-empty name, and every GUI pass
 * draws a 25-character field.
 */
using UnityEngine;

[System.Serializable]
public class Login : MonoBehaviour {
	
	public string nameEntry ;
	
	public Login() {
		
		nameEntry = "Enter Player Name";
		
	}
	
	// Use this for initialization
	public virtual void Start() {
		if(PlayerPrefs.GetString("Player Name") != "") {
			nameEntry = PlayerPrefs.GetString("Player Name");
		}
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
	
	public virtual void OnGUI() {
		GUI.Box(new Rect( Screen.width /2 - 210,Screen.height /2 - 120,220, 220), "Name used for Time Tables");
		nameEntry = GUI.TextField((new Rect( Screen.width /2 - 200,Screen.height /2 - 100,200, 20)),  nameEntry,25);
		// Saved on every GUI call, so each keystroke is persisted at once.
		PlayerPrefs.SetString("Player Name", nameEntry);
		
	}
}
