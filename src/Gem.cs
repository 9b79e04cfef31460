using UnityEngine;

/// <summary>
/// Pickup whose animation starts disabled; Animate and DeAnimate do nothing.
/// </summary>
public class Gem : MonoBehaviour {
	// Use this for initialization
	void Start () {
		animation.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Animate(){
		
	}
	
	public void DeAnimate(){
		
	}
}
