/*
 * A level button on one of four track pages; track picks the saved keys it uses. At start it loads
 * the highest unlocked level and, if this button is the saved current or highest level, moves the
 * selector or indicator to its x position. A click on an unlocked button moves the selector here
 * and saves the choice.
 */
using UnityEngine;

[System.Serializable]
public class levelSelectButtons : MonoBehaviour {

	public int track ;
	public int buttonLevel ;
	public levelSelector selector ;
	public levelIndicator indicator ;
	public int maxLevel ;
	public virtual void Start() {
		// A track outside 1 to 4 leaves maxLevel at 0, as does a missing key.
		if (track == 1){
			maxLevel = PlayerPrefs.GetInt("T1MAXLVL");
			if(PlayerPrefs.GetInt("T1CURLVL") == buttonLevel){
				StartCoroutine(selector.SetRotation (transform.localPosition.x));
			}
			if(PlayerPrefs.GetInt("T1MAXLVL") == buttonLevel){
				StartCoroutine(indicator.SetRotation (transform.localPosition.x));
			}
		}else if (track == 2){
			maxLevel = PlayerPrefs.GetInt("T2MAXLVL");
			if(PlayerPrefs.GetInt("T2CURLVL") == buttonLevel){
				StartCoroutine(selector.SetRotation (transform.localPosition.x));
			}
			if(PlayerPrefs.GetInt("T2MAXLVL") == buttonLevel){
				StartCoroutine(indicator.SetRotation (transform.localPosition.x));
			}
		}else if (track == 3){
			maxLevel = PlayerPrefs.GetInt("T3MAXLVL");
			if(PlayerPrefs.GetInt("T3CURLVL") == buttonLevel){
				StartCoroutine(selector.SetRotation (transform.localPosition.x));
			}
			if(PlayerPrefs.GetInt("T3MAXLVL") == buttonLevel){
				StartCoroutine(indicator.SetRotation (transform.localPosition.x));
			}
		}else if (track == 4){
			maxLevel = PlayerPrefs.GetInt("T4MAXLVL");
			if(PlayerPrefs.GetInt("T4CURLVL") == buttonLevel){
				StartCoroutine(selector.SetRotation (transform.localPosition.x));
			}
			if(PlayerPrefs.GetInt("T4MAXLVL") == buttonLevel){
				StartCoroutine(indicator.SetRotation (transform.localPosition.x));
			}
		}
		
	}
	
	public virtual void OnMouseDown(){
		// Buttons above the saved maximum ignore clicks; with no saved maximum only levels of 0 or
		// below respond.
		if(buttonLevel <= maxLevel){
			StartCoroutine(selector.SetRotation (transform.localPosition.x));
			SetLevel();
		}
	}
	/// <summary>
	/// Saves this level as the track's current one and copies it into AILevel.
	/// </summary>
	public virtual void SetLevel() {
		if (track == 1){
			PlayerPrefs.SetInt("T1CURLVL", buttonLevel);
			PlayerPrefs.SetInt("AILevel", PlayerPrefs.GetInt("T1CURLVL"));
		}else if (track == 2){
			PlayerPrefs.SetInt("T2CURLVL", buttonLevel);
			PlayerPrefs.SetInt("AILevel", PlayerPrefs.GetInt("T2CURLVL"));
		}else if (track == 3){
			PlayerPrefs.SetInt("T3CURLVL", buttonLevel);
			PlayerPrefs.SetInt("AILevel", PlayerPrefs.GetInt("T3CURLVL"));
		}else if (track == 4){
			PlayerPrefs.SetInt("T4CURLVL", buttonLevel);
			PlayerPrefs.SetInt("AILevel", PlayerPrefs.GetInt("T4CURLVL"));
		}
	}
}
