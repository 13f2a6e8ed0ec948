using UnityEngine;

/// <summary>
/// Keeps the camera a set distance behind and above the player, easing toward the target's heading
/// and height.
/// </summary>
[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCSharp : MonoBehaviour {
	
	// The target we are following
	private Transform target;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	// How fast the height and the rotation are damped
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	// Set by SimpleGUI while the game is paused
	public bool ispause;
	
	void  Start (){

		// Needs an object tagged "playerControl" to exist at Start; with none,
		// FindGameObjectWithTag returns null and the .transform access throws.
		target = GameObject.FindGameObjectWithTag("playerControl").transform;  
	}
	
	void  LateUpdate (){
		// Early out if we don't have a target, or while paused
		if (!target || ispause)
			return;
		
		// Calculate the current rotation angles
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		
		// Set the height of the camera
		transform.position =new Vector3(transform.position.x,currentHeight,transform.position.z);
		
		// Always look at the target
		transform.LookAt (target);
	}
}
