using UnityEngine;

/// <summary>
/// On each buggy; GameMain enables it at GO.
/// </summary>
[System.Serializable]
public class CarPosition : MonoBehaviour {

	/// <summary>
	/// Sets the buggy back on its wheels where it stands: heading kept, lifted one unit, stopped.
	/// </summary>
	public void flipCar(){
		transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);
		transform.position += Vector3.up;
		rigidbody.velocity = Vector3.zero;
	}
}
