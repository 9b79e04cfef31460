/*
 * A mine that sits at a fifth of its size while parented to its launcher; FireMine detaches it at
 * full scale, waits 0.3 s before adding a sphere collider and a rotation-locked rigidbody, then
 * sets fire, and Kill spawns the effect prefab in its place.
 */
using UnityEngine;
using System.Collections;

public class Mine : MonoBehaviour {
	public EffectSequencer prefab;
	private Transform tr;
    public bool fire;
    public Rigidbody rb;
	private Transform paren;
	public float fireRate = 0.5f;
	private float nextFire = 0;
	public GameObject owner;

	// Use this for initialization
	void OnEnable () {
		transform.localScale = new Vector3(0.2f,0.2f,0.2f);

	}
	public IEnumerator FireMine(){
		owner = transform.parent.gameObject;
		tr = transform;
		transform.parent = null;
		transform.localScale = new Vector3(1,1,1);
		yield return new WaitForSeconds(0.3f);
		gameObject.AddComponent("SphereCollider");
		gameObject.AddComponent("Rigidbody");
		rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
		fire = true;
	}

	public void Kill(){
		Instantiate(prefab, transform.position, transform.rotation);
		Destroy(gameObject);
	}
}
