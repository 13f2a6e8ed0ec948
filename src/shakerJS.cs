using UnityEngine;

/// <summary>
/// The main camera's shaker; it holds still while ispause is set.
/// </summary>
public class shakerJS : MonoBehaviour {

	public static bool ispause;
}
