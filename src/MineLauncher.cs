/*
 * Creates four mines on its anchor transforms each time it is enabled and drops them one at a
 * time. Fire is rate-limited by fireRate and starts FireMine on the first mine, in A to D order,
 * whose fire flag is still false; once all four are set, calls do nothing.
 */
using UnityEngine;
using System.Collections;

public class MineLauncher : MonoBehaviour {

	public Transform MineAT;
	public Transform MineBT;
	public Transform MineCT;
	public Transform MineDT;
	public float fireRate = 0.2f;
	private float nextFire = 0;
	private Mine MineA;
	private Mine MineB;
	private Mine MineC;
	private Mine MineD;
	public Mine prefab;
	public GUITexture crossHairs;
	
	void OnEnable(){
		// Kill is sent to this object and its children first, so mines still attached from the
		// last pickup explode before new ones are made.
		BroadcastMessage("Kill");
		StartCoroutine(inst());
	}
	
	public IEnumerator inst(){
		MineA = Instantiate(prefab, MineAT.position, MineAT.rotation) as Mine;
		MineB = Instantiate(prefab, MineBT.position, MineAT.rotation) as Mine;
		MineC = Instantiate(prefab, MineCT.position, MineAT.rotation) as Mine;
		MineD = Instantiate(prefab, MineDT.position, MineAT.rotation) as Mine;
		MineA.transform.parent = transform;
		MineB.transform.parent = transform;
		MineC.transform.parent = transform;
		MineD.transform.parent = transform;
		yield return new WaitForSeconds(0.05f);
	}

	public void Fire () {
		if (Time.time <= nextFire) return; // wait for next fire

		nextFire = Time.time + fireRate;
		
		if (!MineA.fire){
			StartCoroutine(MineA.FireMine());
		}else if (!MineB.fire){
			StartCoroutine(MineB.FireMine());
		}else if (!MineC.fire){
			StartCoroutine(MineC.FireMine());
		}else if (!MineD.fire){
			StartCoroutine(MineD.FireMine());
		}
	}

	public void Kill(){
	
	}
}
