using UnityEngine;

[System.Serializable]
public class guiAlignmentRight : MonoBehaviour {
	// Use this for initialization
	public virtual void Start() {
		// x above 1 puts the pivot just past the right screen edge, 0.26 up from the bottom.
		transform.position = Camera.main.ViewportToWorldPoint( new Vector3 (1.01f, 0.26f, 1));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
}
