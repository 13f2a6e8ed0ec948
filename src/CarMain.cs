using UnityEngine;

/// <summary>
/// Sits on the "Main" object: stops the car's controls, and puts the car back on its wheels.
/// </summary>
public class CarMain : MonoBehaviour {

	public static bool stopContols;

	/// <summary>
	/// Sets the player's car upright on its heading and stops it.
	/// </summary>
	public void Reset () {
		GameObject car = GameObject.FindGameObjectWithTag("playerControl");
		car.transform.eulerAngles = new Vector3(0, car.transform.eulerAngles.y, 0);
		car.rigidbody.velocity = Vector3.zero;
	}
}
