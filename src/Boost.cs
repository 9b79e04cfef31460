/*
 * Runs a boost power-up: each Fire call pushes the car's rigidbody forward, uses one charge and
 * sets fire, so Update shows the exhaust and sound for that frame and clears them the next frame
 * unless Fire comes again. At zero charges end plays the out animation, refills the count and
 * deactivates the power-up; OnEnable refills it too.
 */
using UnityEngine;
using System.Collections;

public class Boost : MonoBehaviour {


	public GameObject weaponDisplayGO;
	public TextMesh weaponDisplay;
    public bool fire;
    public Rigidbody Buggy;
	public GameObject PowerUps;
	public int ammoCount;
	public int ammoCountMax;
    public int boostAmount;
    public ParticleSystem exhaust;
    public GUITexture crossHairs;
	
	bool isPlayer;
	GameObject crossHairObject;
	
	public Boost(){
		ammoCount = 200;
		ammoCountMax = 200;
		boostAmount = 1111111;
	}
	
	// Use this for initialization
	void Start () {
		ammoCount = ammoCountMax;
		// Requires a CarSettings on the root object; only the player's car writes to the tagged
		// weapon display.
		CarSettings settings = transform.root.GetComponent(typeof(CarSettings)) as CarSettings;
		isPlayer = settings.isPlayer;
		if (isPlayer){
			weaponDisplayGO = GameObject.FindWithTag("WeaponDisplay");
			weaponDisplay = weaponDisplayGO.GetComponent(typeof(TextMesh)) as TextMesh;
			weaponDisplay.text = "Boost \n" + ammoCount;
		}
		
	}
	
	void OnEnable(){
		ammoCount = ammoCountMax;
		if (isPlayer) weaponDisplay.text = "Boost \n" + ammoCount;
	}
	
	// Update is called once per frame
	void Update () {
        if (fire){
			exhaust.enableEmission = true;
			// Cleared here so the exhaust stays on only while Fire keeps being called each frame.
			fire=false;
			if (audio){
				if (!audio.isPlaying){
					audio.Play();
				}
			}
        }else{
			exhaust.enableEmission = false;
			if (audio) audio.Stop ();
		}
		if (ammoCount <= 0){ 
			StartCoroutine(end());
		}
	}
	
	public IEnumerator end(){
		if (isPlayer) weaponDisplay.text = "None";
		PowerUps.animation.Play("LaserOut");
		yield return new WaitForSeconds(0.05f);
		ammoCount = 200;
		if (isPlayer) weaponDisplay.text = "None";
		PowerUps.gameObject.SetActiveRecursively(false);
	}

	public void Fire () {
		Buggy.AddRelativeForce (Vector3.fwd * boostAmount);
		ammoCount--;
        fire = true;
		if (isPlayer) weaponDisplay.text = "Boost \n" + ammoCount;
	}
}
