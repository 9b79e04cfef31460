using UnityEngine;

/// <summary>
/// The player's steering once the race hands it control: tilt, or touch on either half of the
/// screen, as the options say.
/// </summary>
[System.Serializable]
public class CarExternalInputMobileJoystick : MonoBehaviour {
	public bool getInput;

	void Update () {
		if (!getInput) return;
		CarControl control = GetComponent(typeof(CarControl)) as CarControl;
		float steer;
		if (PlayerPrefs.GetInt("Steering") == 1){
			steer = 0;
			if (Input.GetMouseButton(0)) steer = Input.mousePosition.x < Screen.width / 2 ? -1 : 1;
		}else{
			steer = Input.acceleration.x;
			if (PlayerPrefs.GetInt("TiltSensitivity") == 1) steer *= 2;
			steer = Mathf.Clamp(steer, -1, 1);
		}
		control.steerInput = steer;
		control.motorInput = 1;
	}
}
