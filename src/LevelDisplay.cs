/*
 * A click plays this object's sound and the Camera1 animation on Camera.
 */
using UnityEngine;

[System.Serializable]
public class LevelDisplay : MonoBehaviour {
	public LevelDisplay() {
		
	}
	public virtual void OnMouseDown() {
		audio.Play();
		GameObject cam = GameObject.Find("Camera");
		cam.animation.Play("Camera1");
		
	}
}
