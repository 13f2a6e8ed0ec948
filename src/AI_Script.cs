using UnityEngine;

/// <summary>
/// A rival car's driver. Only what SimpleGUI reads is here: the checkpoint the car has reached, and
/// whether a rival is crossing a checkpoint trigger, which holds the placing.
/// </summary>
public class AI_Script : MonoBehaviour {

	public int checkPoint;
	public static bool triggercrossed;
}
