using UnityEngine;
using Holoville.HOTween;

public class rampPosition : MonoBehaviour {

	GameObject player; //Player
	float leftPos; //Left and Right bound positions of the ramp
	float rightPos;
	bool movePlayer;
	GameObject target_obj;

	void Start () {
		player = GameObject.FindWithTag ("Player"); 
		// Bounds sit 0.15 either side of the ramp's x, so x = 2 gives 1.85 and 2.15.
		leftPos = transform.position.x - 0.15f;
		rightPos = transform.position.x + 0.15f;
		movePlayer = false;
	}

	void Update () {
	
	}
}
