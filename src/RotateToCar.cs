/*
 * On each enable, finds the object named Main Camera and starts its CamMouseOrbit SetRotation
 * coroutine with 82.
 */
using UnityEngine;

public class rotateToCar : MonoBehaviour {
	public GameObject camGO;
	public CamMouseOrbit cam;

	void OnEnable(){
		camGO = GameObject.Find("Main Camera");
		cam = camGO.GetComponent (typeof(CamMouseOrbit)) as CamMouseOrbit;
		StartCoroutine(cam.SetRotation(82));
	}

	// Update is called once per frame
	void Update () {

	}
}
