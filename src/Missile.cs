/*
 * A homing missile that rides on a launcher until Fire with a target is called. That call detaches
 * it, adds a rigidbody carrying 1.5 times the launcher's velocity without gravity, and starts
 * startTracking, which after 0.2 s sets fire, sizes a box collider and schedules Kill after the
 * lifespan. While fire is set, Update steers toward the target, repeats the sound at a
 * distance-based interval and kills the missile if it moved under 2 units in a check period; a
 * particle hit also kills it.
 */
using UnityEngine;
using System.Collections;

public class Missile : MonoBehaviour {

	public Vector3 oldPosition;
    public int damage = 10;
	public GameObject owner;
	public EffectSequencer explosion;
	public ParticleSystem exhaust;

	private GameObject targetObject;
    private Transform tr;
    public bool fire;
    public Rigidbody rb;
    private Transform paren;
    public GameObject rocketNoise;
    public BoxCollider mCollider;
	
    public float fireRate = 0.5f;
	private float nextFire = 0;
    public float speed = 15f;
	
    public float checkRate = 0.2f;
    private float nextCheck = 0;
	
	public int trackingAccuracy = 10;
    public float smoothTime = 0.3f;
    private Vector3 velocity = Vector3.zero;
	public float smooth = 5.0f;
	private Vector3 dir;

	void OnEnable () {
        // Starts the steering direction at zero so the Slerp in Update begins from rest.
        dir = transform.forward * 0;
        var theScale = transform.localScale;
        theScale.x = 1;
        transform.localScale = theScale;
        StartCoroutine(reScale());
	}

    public IEnumerator reScale(){
        yield return new WaitForSeconds(0.1f);
        var theScale = transform.localScale;
        theScale.x = 1;
        transform.localScale = theScale;
    }

    public void Fire() {
    }
	
	void Start(){
        // Gives each missile a random numeric name from 0 to 110.
        name = Random.Range(0,111) + "";
    }
	
    public void Fire (GameObject tO, GameObject ownerT, int sDamage, int sLifeSpan, int accuracy) {
        trackingAccuracy = accuracy;
        damage = sDamage;
        rocketNoise.SetActive(true);
        exhaust.enableEmission = true;
		targetObject = tO;
		tr = transform;
        // The root is read before detaching, so paren is the launching car whose velocity is
        // copied.
        paren=transform.root;
		transform.parent = null;
		if (!rigidbody) gameObject.AddComponent("Rigidbody");
        rigidbody.collisionDetectionMode = CollisionDetectionMode.Continuous;
        rigidbody.velocity = paren.rigidbody.velocity * 1.5f; // continue momentum of the launching car
        rigidbody.useGravity = false;
        rigidbody.AddForce(Vector3.up * 75);
        StartCoroutine(startTracking(sLifeSpan));
    }

    public IEnumerator startTracking(int sLifeSpan){

        yield return new WaitForSeconds(0.2f);
        fire = true;
        if (!mCollider) mCollider = gameObject.AddComponent("BoxCollider") as BoxCollider;
        var size = mCollider.size;
        size.x = 2;
        mCollider.size = size;
        size = mCollider.size;
        size.y = 2;
        mCollider.size = size;
        size = mCollider.size;
        size.z = 2;
        mCollider.size = size;
        collider.material.bounciness = 0.5f;
        audio.Play();
        yield return new WaitForSeconds(sLifeSpan);
        Kill();
    }

    void Update(){
        if (fire) {
            
			Vector3 distVec = targetObject.transform.position - transform.position;
			float distance = distVec.sqrMagnitude;
			if (Time.time >= nextFire) {                

                // The interval uses squared distance: at 100 units away it is 10000/50000 + 0.1 =
                // 0.3 s, so the sound repeats faster as the missile closes in.
                nextFire = Time.time  + distance/50000 + 0.1f;
                audio.Play();
			}
			
			if (Time.time >= nextCheck) {
				nextCheck = Time.time + checkRate;
				// Treats the missile as stuck and destroys it when it moved under 2 units since
				// the last check, checkRate seconds ago.
				if ((transform.position - oldPosition).magnitude < 2) Kill();
				oldPosition = transform.position;
			}
			
            tr.LookAt(targetObject.transform);
			
			if (rigidbody.velocity.magnitude < 75) rigidbody.AddRelativeForce(Vector3.forward * 20);
			Vector3 targetDir = targetObject.transform.position - tr.position;
	        float newDistance = targetDir.magnitude;
	        targetDir = targetDir / newDistance;
	        // Higher trackingAccuracy turns dir toward the target faster; the position step adds
	        // to the rigidbody's own motion.
	        this.dir = Vector3.Slerp(this.dir, targetDir, Time.deltaTime * trackingAccuracy);
			tr.position += this.dir * speed * Time.deltaTime;
        }
    }
	
	public void Kill(){
		Instantiate(explosion, transform.position, transform.rotation);
		Destroy(gameObject);
		
	}

    public void ParticleCollision (GameObject other, int damage) {
        Kill();
    }
}
