using UnityEngine;

/// <summary>
/// Sits on the main camera; SimpleGUI only looks it up.
/// </summary>
public class CameraControl : MonoBehaviour {

}
