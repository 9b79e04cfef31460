/*
 * Switches its material's render queue between rDepth, 3001 by default and also applied at Start,
 * and the fixed value 3000.
 */
using UnityEngine;

public class renderDepth : MonoBehaviour {
	public int rDepth;
	public renderDepth(){
		rDepth = 3001;
	}

	// Use this for initialization
	void Start () {
		renderer.material.renderQueue = rDepth;
	}

	public void renderFront(){
		renderer.material.renderQueue = rDepth;
	}
	
	public void renderNormal(){
		renderer.material.renderQueue = 3000;
	}	
}
