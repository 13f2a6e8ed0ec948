/*
 * Fades a full-screen GUITexture to clear once the scene begins.
 */
using UnityEngine;

public class fader : MonoBehaviour {

	bool startToFade;
	public float fadeSpeed = 1.5f;
	bool sceneStarting = true;
	
	void Awake()
	{
		startToFade = false;

		guiTexture.pixelInset = new Rect (0f, 0f, Screen.width, Screen.height);
		Invoke ("startFading", 0f);
	}
	
	void startFading()
	{
		startToFade = true;
	}
	// Update is called once per frame
	void Update () {
		if(startToFade && sceneStarting)
			StartScene(); 
	}
	void FadeToClear()
	{
		//Lerp from the current color to clear
		guiTexture.color = Color.Lerp (guiTexture.color , Color.clear, fadeSpeed * Time.deltaTime);
	}


	void StartScene()
	{
		FadeToClear (); 
		// Each frame moves fadeSpeed times deltaTime toward clear, 0.025 at 60 fps; below alpha
		// 0.2 it snaps clear and stops.
		if(guiTexture.color.a <= 0.2f)
		{
			guiTexture.color= Color.clear;
			sceneStarting = false;
		

		}
	}
}
