/*
 * A click plays the button sound, waits its length, then quits.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Quit : MonoBehaviour {
	public Quit() {
		
	}
	
	public virtual IEnumerator OnMouseDown() {
		audio.Play();
		yield return new WaitForSeconds (audio.clip.length);
		Application.Quit();
	}
}
