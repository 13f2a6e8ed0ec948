/*
 * Empty component; Start and Update do nothing.
 */
using UnityEngine;

public class _InappScriptByDaldetra : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
