using UnityEngine;

/// <summary>
/// A buggy's health; minigun particles take their damage off it.
/// </summary>
[System.Serializable]
public class CDamage : MonoBehaviour {
	public int health = 100;

	public void ParticleCollision(GameObject shooter, int damage){
		health -= damage;
	}
}
