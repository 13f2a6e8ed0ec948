/*
 * Counts a shared static timer down each frame and steps both lens flares' brightness up as it
 * falls.
 */
using UnityEngine;

public class flares : MonoBehaviour {

	public static float timer = 10;
	public GameObject flarer;
	public GameObject flarel;

	void Start () {
		timer = 10f;
	}

	void Update () {
		timer -= Time.deltaTime; //Time is subtracted from the timer
		if(timer<=10 && timer>8) { 
			flarer.GetComponent<LensFlare> ().brightness = 0.5f;
			flarel.GetComponent<LensFlare> ().brightness = 0.5f;
		}
		else if(timer<=8 && timer>5) {
			flarer.GetComponent<LensFlare> ().brightness = 0.55f;
			flarel.GetComponent<LensFlare> ().brightness = 0.55f;
		}
		else if(timer<=5){
			// The timer has no floor, so below 5 it keeps going negative and brightness stays
			// 0.89.
			flarer.GetComponent<LensFlare> ().brightness = 0.89f;
			flarel.GetComponent<LensFlare> ().brightness = 0.89f;
		}
	}
}
