/*
 * Eases this object along local x toward newPos; SetRotation sets the target and raises
 * rotateToItem for 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class levelIndicator : MonoBehaviour {
	
	public float newPos ;
	public int track ;
	public bool rotateToItem ;
	
	
	public levelIndicator() {
		newPos = 4.5f;
	}
	
	public virtual void Start() {
		
	}

	public virtual void Update () {
		// At 60 fps each frame closes about 42% of the remaining gap; frames longer than 0.04 s
		// land on the target.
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
