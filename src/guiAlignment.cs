using UnityEngine;

[System.Serializable]
public class guiAlignment : MonoBehaviour {
	public Camera cam;
	public float x ;
	public float y ;
	public guiAlignment() {
		x = 0.95f;
		y = 0.95f;
	}
	// Use this for initialization
	public virtual void Start() {
		// Viewport 0.95, 0.95 is near the top right corner; z 1 places it one unit in front of the
		// camera.
		transform.position = cam.ViewportToWorldPoint( new Vector3 (x, y, 1));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
}
