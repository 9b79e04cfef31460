/*
 * Moves this selector along local x toward newPos each frame; SetRotation changes the target and
 * holds rotateToItem true for 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class levelSelector : MonoBehaviour {
	
	public float newPos ;
	public int track ;
	public bool rotateToItem ;
	
	
	public levelSelector() {
		newPos = 4.5f;
	}
	
	public virtual void Start() {
		
	}

	public virtual void Update () {
		// The factor is deltaTime times 25, so at 30 fps a frame covers about 83% of the gap, and
		// at 25 fps or slower it jumps straight there.
		float newX = Mathf.Lerp(transform.localPosition.x , newPos, Time.deltaTime * 25);
		Vector3 newV = transform.localPosition;
		newV.x = newX;
		transform.localPosition = newV;
	}
	
	public virtual IEnumerator SetRotation (float newX) {
		newPos = newX;
		rotateToItem = true;
		yield return new WaitForSeconds (0.2f);
		rotateToItem = false;
	}
}
