/*
 * Runs a minigun power-up built on two particle emitters. Fire updates the ammo display, sets fire
 * and plays the shot sound no more than once per fireRate seconds; Update then emits for that one
 * frame, spends one round and clears the flag. For the player it also keeps the crosshair over
 * target; at zero ammo end plays the out animation, moves the crosshair off screen and deactivates
 * the power-up, and OnEnable refills ammo.
 */
using UnityEngine;
using System.Collections;

public class miniGunLaser : MonoBehaviour {
    public int accuracy;
    public int damage;
    public bool fire;
	public int ammoCount;
	public int maxAmmoCount;

    public ParticleEmitter LaserB;
    public ParticleEmitter LaserD;
    public ParticleCollision pColB;
    public ParticleCollision pColD;

	public GameObject PowerUps;

    public float fireRate;
    private float nextFire;
	
	GameObject crossHairObject;
	public GUITexture crossHairs;
	public Transform target;
	
	bool isPlayer;
	
	public GameObject weaponDisplayGO;
	public TextMesh weaponDisplay;
	
	public miniGunLaser(){
		accuracy = 1;
		damage = 1;
		ammoCount = 200;
		maxAmmoCount = 200;
		fireRate = 0.5f;
	}
	
	// Use this for initialization
	void Start () {
		ammoCount = maxAmmoCount;
		// Spread falls as accuracy rises: at the default accuracy of 1 the random velocity is 9 on
		// x and y, at 10 it is zero.
		LaserB.rndVelocity = new Vector3(10-accuracy,10-accuracy,0);
		LaserD.rndVelocity = new Vector3(10-accuracy,10-accuracy,0);
		
		pColB.damage = damage;
		pColD.damage = damage;
		CarSettings settings = transform.root.GetComponent(typeof(CarSettings)) as CarSettings;
		isPlayer = settings.isPlayer;
		if (isPlayer){
			crossHairObject = GameObject.Find("CrossHair");
			crossHairs = crossHairObject.GetComponent(typeof(GUITexture)) as GUITexture;
			
			weaponDisplayGO = GameObject.FindWithTag("WeaponDisplay");
			weaponDisplay = weaponDisplayGO.GetComponent(typeof(TextMesh)) as TextMesh;
			weaponDisplay.text = "Minigun \n" + ammoCount;
		}
		
	}
	
	void OnEnable(){
		ammoCount = maxAmmoCount;
		if (isPlayer) weaponDisplay.text = "Minigun \n" + ammoCount;
	}
	
	// Update is called once per frame
	void Update () {
		if (crossHairs){
			var point = Camera.main.WorldToScreenPoint( target.position );
			var inset = crossHairs.pixelInset;
			// Shifts the inset 32 pixels left and down from the target's screen point.
			inset.y = point.y-32;
			inset.x = point.x-32;
			crossHairs.pixelInset = inset;
		}
        if (fire){
            LaserB.emit = true;
            LaserD.emit = true;
			// Ammo falls by one per frame that fire is set, not per shot sound, since the sound is
			// rate-limited but this is not.
			ammoCount--;
            fire=false;
        }else{

            LaserB.emit = false; 
            LaserD.emit = false;

        }
		
		if (ammoCount <= 0){ 
			StartCoroutine(end());
		}
	}
	
	public IEnumerator end(){
		if (isPlayer) weaponDisplay.text = "None";
		PowerUps.animation.Play("LaserOut");
		yield return new WaitForSeconds(0.05f);
		if (crossHairs){
			var inset = crossHairs.pixelInset;
			inset.x = -999;
			crossHairs.pixelInset = inset;
		}
		if (isPlayer) weaponDisplay.text = "None";
		PowerUps.gameObject.SetActiveRecursively(false);
	}
	
	public void Fire () {
		if (isPlayer) weaponDisplay.text = "Minigun \n" + ammoCount;
        fire = true;
        if (Time.time <= nextFire) return; // wait for next fire
        
        nextFire = Time.time + fireRate;
        audio.Play();
	}
}
