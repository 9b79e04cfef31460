using UnityEngine;

[System.Serializable]
public class FramesPerSecond : MonoBehaviour {
	public float updateInterval ;
	private float accum ;
	
	private int frames ;
	
	private  float timeleft ;
	
	public FramesPerSecond() {
		updateInterval = 0.5f;
	}

	// Use this for initialization
	public virtual void Start() {
		if(!guiText) {
			print("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval;
    
	}
	 
	     
	// Update is called once per frame
	public virtual void Update() {
		timeleft -= Time.deltaTime;
		// Adds instantaneous frames per second scaled by time scale, so a paused game counts near
		// zero; a zero deltaTime would make this infinite.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0f) {
			// display two fractional digits (f2 format)
			guiText.text = ""+(accum/frames).ToString("f2");
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
