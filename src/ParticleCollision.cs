/*
 * Passes each particle hit on to what the particle struck: a root rigidbody tagged Player gets it
 * through CDamage, one tagged Missile through Missile, with this component's damage and root
 * object; other hits are ignored.
 */
using UnityEngine;

public class ParticleCollision : MonoBehaviour {
	public int damage;
	public ParticleCollision(){
		damage = 1;
	}

	void OnParticleCollision(GameObject other) {
		Rigidbody part = other.transform.root.rigidbody;
		if (part){
			if (part.tag == "Player"){
				var damage = part.GetComponent(typeof(CDamage)) as CDamage;
				damage.ParticleCollision(transform.root.gameObject, this.damage);
			}else if (part.tag == "Missile"){
				var missile = part.GetComponent(typeof(Missile)) as Missile;
				missile.ParticleCollision(transform.root.gameObject, this.damage);
			}
		}
	}
}
