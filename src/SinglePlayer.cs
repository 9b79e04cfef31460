/*
 * A menu button that tints red under the pointer and, when clicked, plays its sound and the Camera
 * animation.
 */
using UnityEngine;

[System.Serializable]
public class SinglePlayer : MonoBehaviour {
	
	
	public SinglePlayer() {
		
	}
	
	public virtual void OnMouseEnter() {
		renderer.material.color = Color.red;
	}
	public virtual void OnMouseExit() {
		renderer.material.color = Color.white;
	}
	
	public virtual void OnMouseDown() {
		audio.Play();
		GameObject cam = GameObject.Find("Camera");
		cam.animation.Play("Camera");
		
	}
}
