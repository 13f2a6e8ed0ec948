/*
 * Loads the MainMenu scene asynchronously and mirrors its progress on a loading bar image.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class splash : MonoBehaviour {

	public Image loadingBar;
	AsyncOperation async;
	string levelName;
	
	void Start () {
		levelName = "MainMenu";
		async = Application.LoadLevelAsync (levelName);
	}
	
	void Update () {
		LoadALevel(levelName);
		// Progress runs from 0 to 1, matching the range of fillAmount, so no scaling is needed.
		if (async != null)
			loadingBar.fillAmount = async.progress;
	}

	IEnumerator LoadALevel (string levelName) {
		async = Application.LoadLevelAsync (levelName);
		yield return async;
	}
}
