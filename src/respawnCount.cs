/*
 * Each time the object is enabled, its TextMesh counts down 3, 2, 1, one second apart in scaled
 * game time.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class respawnCount : MonoBehaviour {
	public TextMesh Text ;
	public virtual void Start() {
		Text = GetComponent(typeof(TextMesh)) as TextMesh;
	}

	public virtual void OnEnable() {
		StartCoroutine(countDown());
	}
	
	public virtual IEnumerator countDown() {
		Text.text = 3 + "";
		yield return new WaitForSeconds(1);
		Text.text = 2 + "";
		yield return new WaitForSeconds(1);
		Text.text = 1 + "";
	}
	
	
	
}
