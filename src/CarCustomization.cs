using UnityEngine;

/// <summary>
/// A buggy's look and tuning: colour, engine, health and weapons, from upgrade levels 0 to 10.
/// </summary>
[System.Serializable]
public class CarCustomization : MonoBehaviour {
	public Material[] materials;
	public miniGunLaser minigun;
	public Boost boost;
	// Kept for Missile.Fire when this buggy launches one.
	public int missileDamage;
	public int missileLifespan;
	public int missileAccuracy;
	public int boostDamage;

	public void changeCarColor(int color){
		renderer.material = materials[color];
	}

	public void changeCarEngine(int acceleration, int topspeed, int handling, int health){
		CarControl control = GetComponent(typeof(CarControl)) as CarControl;
		control.motorMax = 10 + acceleration;
		control.maxSpeed = 40 + 4 * topspeed;
		control.steerMax = 30 + 3 * handling;
		CDamage damage = GetComponent(typeof(CDamage)) as CDamage;
		damage.health = 100 + 10 * health;
	}

	public void changeLaser(int damage, int ammo, int accuracy){
		minigun.damage = 1 + damage;
		minigun.maxAmmoCount = 200 + 20 * ammo;
		minigun.accuracy = 1 + accuracy;
	}

	public void changeBoost(int force, int fuel, int damage){
		boost.boostAmount = 1111111 + 111111 * force;
		boost.ammoCountMax = 200 + 20 * fuel;
		boostDamage = damage;
	}

	/// <summary>
	/// Lifespan is in seconds.
	/// </summary>
	public void changeMissile(int damage, int lifespan, int accuracy){
		missileDamage = 10 + damage;
		missileLifespan = 3 + lifespan;
		missileAccuracy = 10 + accuracy;
	}
}
