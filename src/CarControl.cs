using UnityEngine;

/// <summary>
/// The player car's controls: boost flags, the boost counter, health and the distance driven.
/// </summary>
public class CarControl : MonoBehaviour {

	public static bool groundhit;
	public static bool carBoost;
	public static bool nitroboost;
	// Stepped 0 to 3 by the boost button, wrapping back to 0.
	public static int switchCounter;

	public float distanceTravelled;
	public float currentHealth = 100;

	Vector3 lastPosition;

	void Start () {
		// Counts from where the car stands when the race starts and this script is enabled.
		lastPosition = transform.position;
	}

	void Update () {
		distanceTravelled += Vector3.Distance(transform.position, lastPosition);
		lastPosition = transform.position;
	}
}
