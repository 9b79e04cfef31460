using UnityEngine;

/// <summary>
/// Pickup whose animation starts disabled; Animate switches it on and DeAnimate off.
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
		animation.enabled = true;
	}
	
	public void DeAnimate(){
		animation.enabled = false;
	}
}
