using UnityEngine;

/// <summary>
/// The player car's race state that SimpleGUI reads: the checkpoint reached, the lap and wreck
/// flags, and the nitro count.
/// </summary>
public class frictionEffect : MonoBehaviour {

	public bool lapFinished;
	public bool wreck;
	public int checkPoint;
	public static int nitoCount;
}
