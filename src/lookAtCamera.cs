/*
 * Turns this object every frame to face the main camera, found once at start.
 */
using UnityEngine;

[System.Serializable]
public class lookAtCamera : MonoBehaviour {
	public Transform target;

	public virtual void Start() {
		target = Camera.main.transform;
	}
	public virtual void Update() {
		transform.LookAt(target);
	}
}
