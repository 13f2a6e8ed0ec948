/*
 * Runs the race HUD and race flow for one scene. Awake picks the player's camera and control set
 * from saved preferences. Start plays a timed start-light sequence that ends in StartRace
 * unfreezing the cars. Update ranks the player each frame against five opponents and drives the
 * distance, position and speedometer displays. Public methods serve UI buttons, and levelDialogue
 * decides clear or fail once, handing off to CashEffect or LevelFail, with static fields sharing
 * state with the car and AI scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleGUI : MonoBehaviour
{
	public Transform bgMusic;

	public AI_Script1[] allCars;
	public AI_Script[] allCars2;

	public GUIStyle m_Style = new GUIStyle();
	public GUIStyle boost_Style = new GUIStyle();
	public GUIStyle wrongway_Style = new GUIStyle();

	public GameObject[] carObjects;

	private GameObject player;

	public GameObject control1, control2,control3;

	public GameObject mainCamorange;
	public GameObject mainCamorange1;
	public GameObject mainCamblue;
	public GameObject mainCamyellow;

	public GameObject MapCamera;

	private frictionEffect playerScript;

	/// <summary>
	/// Player's current race rank, recomputed from 1 each frame in Update; it stops changing once
	/// the lap finishes or an AI trigger is crossed.
	/// </summary>
	private int position= 1;



	private string playerdirection = string.Empty;

	private int totalnum= 6;

	private Rect boostRect;

	public Material whiteColor_Player;

	private bool showOnce = true; 
	 /// <summary>
	 /// Static copy of the final rank, read by levelDialogue, CashEffect and LevelFail to decide
	 /// the result and the payout.
	 /// </summary>
	 public static int playerPosition; 

	public GameObject player_bodyColorWhite;

	private Color currentBlendColor;
	private Color orangeColor;
	private Color greyColor;
	private Texture2D overlayTexture;

	public Transform[] waypoints;

	public GameObject gamePlayPanel;
	public GameObject pausePanel;
	public GameObject levelClearPanel;
	public GameObject levelFailPanel;
	public GameObject lapComplete;
	public GameObject gamestats;

	bool gamestart;
	bool levelCleared;
	bool levelFailed;
	int levelno;

	/// <summary>
	/// Guards levelDialogue so the clear or fail result is applied only once per scene.
	/// </summary>
	bool once = false;

	CarControl carcontrol_Script;

	public static int cash;

	public GameObject trafficLights1,trafficLights2;

	public GameObject healthBarfg;
	public GameObject healthBarbg;
	public GameObject cashEffect;

	public GameObject needleSprite,needleSprite2;

	public GameObject[] redLights,redLights2;

	public GameObject[] OpponentCars;
	public GameObject[] OpponentCars2;

	public Sprite greenLight;
	
	public AI_Script[] AIScript;
	public AI_Script1[] AIScript1;

	public static bool raceFinished;

	public Text playerpos, playerpos2;

	public Text distance, distance2;

	public Text playerposStat,distanceStat,NitroStat,CashStat;

	private GameObject carAudio;

	private CameraControl camcontrol;

	/// <summary>
	/// Reset to 0 in Start because static fields keep their value across scene loads.
	/// </summary>
	public static int waypointtrig = 0;

	public bool isPause;

	private float carSpeed;

	private int InitialAngle;
	
	private SmoothFollowCSharp camfollow;
	
	private CarMain carmain_Script;
	
	public GameObject playerposText;
	
	private shakerJS shakeCam;
	
	/// <summary>
	/// Loaded in Awake from the "bundlePurchased" preference; when true, GameOver skips its
	/// interstitial.
	/// </summary>
	private bool bundlePurchased;
	
	public GameObject cameraUI;

	void Awake()
	{
		cameraUI.active = false;
		if (PlayerPrefs.GetString("bundlePurchased").Equals("true"))
		{
			bundlePurchased = true;
		}
		else
		{
			bundlePurchased = false;
		}
		
		// Time.timeScale persists across scene loads and pause leaves it at 0, so a scene loaded
		// while paused would otherwise start frozen.
		Time.timeScale = 1;
		
		once = false;
		
		levelno = PlayerPrefs.GetInt("Mission");
		
		print(levelno);
		
		// The three colour flags form an else-if chain, so only the first saved as "True" applies;
		// if none is set, the cameras and controls keep their scene state.
		if(PlayerPrefs.GetString("orangeCarControl")=="True")
		{
			mainCamorange.SetActive(true);
			mainCamorange1.SetActive(true);
			mainCamblue.SetActive(false);
			mainCamyellow.SetActive(false);
			control1.SetActive(true);
			control2.SetActive(false);
			control3.SetActive(false);
		}
		
		else if(PlayerPrefs.GetString("blueCarControl")=="True")
		{
			control2.SetActive(true);
			control1.SetActive(false);
			control3.SetActive(false);
			
			mainCamorange.SetActive(false);
			mainCamorange1.SetActive(false);
			mainCamyellow.SetActive(false);
			mainCamblue.SetActive(true);
		}
		
		else if(PlayerPrefs.GetString("yellowCarControl")=="True")
		{
			control3.SetActive(true);
			mainCamyellow.SetActive(true);
			control1.SetActive(false);
			control2.SetActive(false);
			mainCamorange.SetActive(false);
			mainCamorange1.SetActive(false);
			mainCamblue.SetActive(false);
		}
		
		// Checked after the chain, so a white selection overrides the others: it reuses the orange
		// camera and control set and only swaps the body material.
		if(PlayerPrefs.GetString("whiteCarControl")=="True")
		{
			player_bodyColorWhite.renderer.material = whiteColor_Player;
			
			control1.SetActive(true);
			mainCamorange.SetActive(true);
			mainCamorange1.SetActive(true);
			mainCamblue.SetActive(false);
			mainCamyellow.SetActive(false);
			control2.SetActive(false);
			control3.SetActive(false);
		}
		
		showOnce = true;
	}

	void Start ()
	{
		
		AdsManager.SharedObject().ShowBanner();
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		waypointtrig = 0;

		InitialAngle = 150;

		player = GameObject.FindGameObjectWithTag( "playerControl"); 
		
		// Semi-transparent tints used by OnGUI: orange while nitro is active, grey while the car
		// is wrecked.
		orangeColor = new Color(0.88f, 0.51f, 0.05f, 0.3f);

		greyColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		overlayTexture = new Texture2D(1,1);
		
		playerScript = player.GetComponent<frictionEffect>();

		// Font sizes scale with screen width, e.g. a 1280-pixel-wide screen gives 25 and 51.
		m_Style.fontSize = (int)(Screen.width*0.02f);

		wrongway_Style.fontSize = (int)(Screen.width*0.04f);

		// Boost touch area near the top-right; on a 1280x720 screen it starts at x 1088, y 7.2 and
		// is 128 wide by 115.2 tall, since both sizes come from the width.
		boostRect = new Rect(Screen.width*0.85f, Screen.height*0.01f, Screen.width*0.1f, Screen.width*0.09f);

		gamestart = levelCleared = levelFailed = false;

		raceFinished = false;

		isPause = false;

		trafficLights1.SetActive(true);
		trafficLights2.SetActive(true);

		// Starts the light chain: onLights1 at 0.99 s, then 0.5 s, 0.5 s, 0.15 s and 0.5 s more,
		// so StartRace runs about 2.64 s after Start.
		Invoke("onLights1",0.99f);

		carAudio = player.transform.FindChild("Audio").gameObject;

		carcontrol_Script = (CarControl)player.GetComponent("CarControl");

		camcontrol = (CameraControl)Camera.main.GetComponent("CameraControl");

		camfollow = MapCamera.GetComponent<SmoothFollowCSharp>();

		carmain_Script = (CarMain)GameObject.Find( "Main").GetComponent( "CarMain");

		shakeCam = (shakerJS)Camera.main.GetComponent("shakerJS");

		cash = PlayerPrefs.GetInt("cashEarned") ;

		levelFailPanel.SetActive(false);
		levelClearPanel.SetActive(false);

		// Anything other than "False" is rewritten as "True" and the listener volume is set to
		// full.
		if (PlayerPrefs.GetString("SoundOn") == "False") {
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		} else {
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
			AudioListener.volume = 1;
		}
		
		// Parents this object to the main camera so it moves with it.
		this.gameObject.transform.parent = Camera.main.transform;
	}

	void Update ()
	{

		// Once the player's lap is finished, the last computed rank is copied to the static
		// playerPosition and ranking stops.
		if(playerScript.lapFinished)
		{
			playerPosition = position;
			return;
		}
 
		// While either AI script reports its trigger crossed, rank, HUD text and speedometer are
		// not updated.
		if( AI_Script.triggercrossed || AI_Script1.triggercrossed)
		{
			return;
		}

		// Rank starts at 1 and gains one for each opponent judged ahead: its checkpoint count is
		// higher, or counts are equal and the player lies behind that car (negative local z).
		// Example: player 7, opponents 8, 7 with player behind, 6, 7 with player ahead, 5 gives
		// rank 3.
		position = 1;

		if(playerScript.checkPoint != allCars[0].checkPoint)
		{
			if(playerScript.checkPoint < allCars[0].checkPoint)
			{
				position++;
			}
		}
		else if(playerScript.checkPoint == allCars[0].checkPoint)
		{
			// Opponents are matched to carObjects by fixed index: allCars 0, 1, 2 use carObjects
			// 0, 3, 4, and allCars2 0, 1 use carObjects 1, 2.
			Vector3 targetPositions = carObjects[0].transform.InverseTransformPoint( player.transform.position );

			if( targetPositions.z < 0 )
			{
				position++;
			}
		}

		if(playerScript.checkPoint != allCars[1].checkPoint)
		{
			if(playerScript.checkPoint < allCars[1].checkPoint)
			{
				position++;
			}
		}
		else if(playerScript.checkPoint == allCars[1].checkPoint)
		{
			Vector3 targetPositions = carObjects[3].transform.InverseTransformPoint( player.transform.position );
		
			if( targetPositions.z < 0 )
			{
				position++;
			}
		}

		if(playerScript.checkPoint != allCars[2].checkPoint)
		{
			if(playerScript.checkPoint < allCars[2].checkPoint)
			{
				position++;
			}
		}
		else if(playerScript.checkPoint == allCars[2].checkPoint)
		{
			Vector3 targetPositions = carObjects[4].transform.InverseTransformPoint( player.transform.position );

			if( targetPositions.z < 0 )
			{
				position++;
			}
		}

		if(playerScript.checkPoint != allCars2[0].checkPoint)
		{
			if(playerScript.checkPoint < allCars2[0].checkPoint)
			{
				position++;
			}
		}
		else if(playerScript.checkPoint == allCars2[0].checkPoint)
		{
			Vector3 targetPositions = carObjects[1].transform.InverseTransformPoint( player.transform.position );

			if( targetPositions.z < 0 )
			{
				position++;
			}
		}

		if(playerScript.checkPoint != allCars2[1].checkPoint)
		{
			if(playerScript.checkPoint < allCars2[1].checkPoint)
			{
				position++;
			}
		}
		else if(playerScript.checkPoint == allCars2[1].checkPoint)
		{
			Vector3 targetPositions = carObjects[2].transform.InverseTransformPoint( player.transform.position );
			
			if( targetPositions.z < 0 )
			{
				position++;
			}
		}





		
		// In the Windows editor a right click triggers boost; on devices a touch that begins
		// inside boostRect does, and only while the race is running and not paused.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{	
			if (Input.GetMouseButtonDown(1) && !CarControl.groundhit) {
				
				// switchCounter cycles 0, 1, 2, 3 and wraps from 3 back to 0; boost is refused
				// while CarControl.groundhit is set.
				CarControl.switchCounter++;
				
				if(CarControl.switchCounter > 3)
				{
					CarControl.switchCounter = 0;
				}
				
				CarControl.carBoost = true;

			}
		}
		else
		{
			if (!isPause && !levelFailed && !levelCleared && !playerScript.lapFinished) {

				for (var i = 0; i < Input.touchCount; i++)
				{
					var touch = Input.GetTouch (i);
					if (boostRect.Contains (touch.position))
					{
						if (Input.GetTouch (i).phase == TouchPhase.Began && !CarControl.groundhit) {
						
							CarControl.switchCounter++;
						
							if(CarControl.switchCounter > 3)
								{
									CarControl.switchCounter = 0;
								}
							
						CarControl.carBoost = true;

					}
				}
			}

		}

		}

		// Distance is rounded to whole metres and given an "m" suffix, e.g. 152.6 becomes "153m",
		// on both HUD copies.
		distance.text = Mathf.Round(carcontrol_Script.distanceTravelled).ToString();

		distance2.text = Mathf.Round(carcontrol_Script.distanceTravelled).ToString();

		distance.text = distance.text + "m";

		distance2.text = distance2.text + "m";
		
		playerpos.text = position.ToString();

		playerpos2.text = position.ToString();

		// Speed is the velocity magnitude along the car's forward and right axes, ignoring its up
		// axis, scaled by 5.75; the needle angle is 150 minus that, so 20 m/s forward gives 115
		// and an angle of 35.
		carSpeed = new Vector2(Vector3.Dot(player.rigidbody.velocity, player.transform.forward),  Vector3.Dot(player.rigidbody.velocity, player.transform.right)).magnitude * 5.75f;
				
		needleSprite.transform.localRotation = Quaternion.Euler(0, 0,(InitialAngle-carSpeed));
		needleSprite2.transform.localRotation = Quaternion.Euler(0, 0,(InitialAngle-carSpeed));

	}

	void  OnGUI (){

		// The 1x1 overlay is stretched over the whole screen and tinted by GUI.color. Both tints
		// draw if nitro and wreck coincide, and the colour returns to white when neither is
		// active.
		if (CarControl.nitroboost) {

			currentBlendColor = orangeColor;
			GUI.color = currentBlendColor;
			GUI.DrawTexture (new Rect(0,0, Screen.width, Screen.height), overlayTexture);
		}

		if (!CarControl.nitroboost && !playerScript.wreck) {
			GUI.color = Color.white;
		}

		if (playerScript.wreck) {
						
			currentBlendColor = greyColor;
			GUI.color = currentBlendColor;
			GUI.DrawTexture (new Rect(0,0, Screen.width, Screen.height), overlayTexture);
		}

		// In mission 5, a finished lap with health at 99 or less ends in GameOver. This is checked
		// on every OnGUI call, and showOnce in GameOver keeps the ad to a single showing.
		if(carcontrol_Script.currentHealth <= 99 ) 
						if(PlayerPrefs.GetInt("Mission")==5)
									if(playerScript.lapFinished)
											{
												print("Game Over");
												GameOver();
											}
	}

	/// <summary>
	/// Only sets the shaker's static pause flag.
	/// </summary>
	public void switchCameras() {

		shakerJS.ispause = true;
		
	}

	public void ResetButton() {

		carmain_Script.Reset();
		
	}

	
	/// <summary>
	/// timeScale 0 stops physics and scaled-time Invokes. The follow camera and shaker halt via
	/// their pause flags, audio is muted, and car input is blocked through CarMain.stopContols.
	/// </summary>
	public void pause()
	{
		Time.timeScale = 0;
		isPause = true;

		camfollow.ispause = true;
		
		shakerJS.ispause = true;

		gamePlayPanel.SetActive(false);
		MapCamera.SetActive(false);

		pausePanel.SetActive(true);
		AudioListener.volume = 0;

		CarMain.stopContols = true;
	}

	/// <summary>
	/// Undoes pause. Music restarts only if "MusicOn" is "True", and car audio follows the sound
	/// preference.
	/// </summary>
	public void resume()
	{
		Time.timeScale = 1;
		isPause = false;
		
		camfollow.ispause = false;

		CarMain.stopContols = false;
	

		MapCamera.SetActive(true);

		gamePlayPanel.SetActive(true);
		pausePanel.SetActive(false);		
		
		shakerJS.ispause = false;

		gamestats.SetActive(false);

		if (PlayerPrefs.GetString("MusicOn") == "True") {
						bgMusic.audio.Play ();
						AudioListener.volume = 1;
				}

		// When music is off it stays stopped, though the SoundOn branch below may still set the volume to 1.
		if (PlayerPrefs.GetString("MusicOn") == "False") {
			bgMusic.audio.Stop ();
		}

		if (PlayerPrefs.GetString("SoundOn") == "False") {
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		} else {
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
			AudioListener.volume = 1;
		}

				if (PlayerPrefs.GetString("SoundOn") == "True") {
						carAudio.SetActive (true);
				} else {
						carAudio.SetActive (false);
				}
	}

	
	/// <summary>
	/// Writes back the mission read in Awake, because levelDialogue may already have advanced it,
	/// so the same mission reloads.
	/// </summary>
	public void Restart()
	{

		PlayerPrefs.SetInt("Mission",levelno);
	
		PlayerPrefs.Save();
	
		Application.LoadLevel (Application.loadedLevelName);
	}

	
	public void MainMenu()
	{

		Application.LoadLevel ("Splash");
	}


	/// <summary>
	/// Reloads the current scene; Awake then reads the mission that levelDialogue advanced, which
	/// makes it the next level.
	/// </summary>
	public void LoadNextLevel()
	{
		Application.LoadLevel(Application.loadedLevelName);

	}

	/// <summary>
	/// Lights the three red lamps on both signal sets one at a time, after which onLights4 turns
	/// every lamp green.
	/// </summary>
	void onLights1()
	{
		redLights[0].SetActive(true);
		redLights2[0].SetActive(true);
		Invoke("onLights2",0.5f);
	}
	void onLights2()
	{
		redLights[1].SetActive(true);
		redLights2[1].SetActive(true);
		Invoke("onLights3",0.5f);
	}
	void onLights3()
	{
		redLights[2].SetActive(true);
		redLights2[2].SetActive(true);
		Invoke("onLights4",0.15f);
	}
	/// <summary>
	/// redLights2 must be at least as long as redLights, since both share the index.
	/// </summary>
	void onLights4()
	{
		for(int i=0;i<redLights.Length;i++)
		{
			redLights[i].GetComponent<Image>().sprite=greenLight;
			redLights2 [i].GetComponent<Image> ().sprite = greenLight;
		}
			Invoke ("StartRace", 0.5f);



	}
	/// <summary>
	/// Unfreezes the player and opponents, enables their control scripts, raises the signals, and
	/// shows the health bar from mission 5 up. AIScript and AIScript1 must be at least as long as
	/// OpponentCars and OpponentCars2.
	/// </summary>
	void StartRace()
	{
		gamestart = true;

		if (PlayerPrefs.GetString("SoundOn") == "True") {
			carAudio.SetActive (true);
		} else {
			carAudio.SetActive (false);
		}

		gamePlayPanel.SetActive(true);
		MapCamera.SetActive(true);

		// Inverting FreezeAll clears every freeze bit.
		player.rigidbody.constraints= ~RigidbodyConstraints.FreezeAll;
		player.GetComponent<CarControl>().enabled=true;
		
		for(int i=0;i<OpponentCars.Length;i++)
		{
			AIScript[i].enabled=true;
			OpponentCars[i].rigidbody.constraints=RigidbodyConstraints.None;
		}
		
		for(int i=0;i<OpponentCars2.Length;i++)
		{
			AIScript1[i].enabled=true;
			OpponentCars2[i].rigidbody.constraints=RigidbodyConstraints.None;
		}

		trafficLights1.animation.Play("signallightsUp",PlayMode.StopAll);
		trafficLights2.animation.Play("signallightsUp2",PlayMode.StopAll);

		if(levelno >= 5)
		{
			healthBarfg.SetActive(true);
		}

		CancelInvoke("StartRace");
	}

	/// <summary>
	/// Shows the clear screen and pays by final rank: rank 1 earns 10000, falling by 2000 per place
	/// to 2000 at rank 5; any other rank earns nothing. The total is saved to "cashEarned".
	/// </summary>
	void CashEffect()
	{	
		
		print (playerPosition);
		gamePlayPanel.SetActive(false);
		MapCamera.SetActive(false);
		cashEffect.transform.position=player.transform.position;
		cashEffect.SetActive(true);
		cameraUI.active = true;
		
		levelClearPanel.SetActive(true);

		if(playerPosition == 5){
						cash += 2000;
				}else			
			if(playerPosition == 4){
								cash += 4000;
						}else			
				if(playerPosition == 3){
									cash += 6000;
								}else			
					if(playerPosition == 2){
										cash += 8000;
										}else			
							if(playerPosition == 1){
												cash += 10000;
											}



		PlayerPrefs.SetInt("cashEarned",cash); 
		PlayerPrefs.Save (); 
		print (cash);
		
		levelCleared = true;
		
		CarMain.stopContols=true;

		AdsManager.SharedObject().ShowAdmobInterstitial();
	}

	/// <summary>
	/// Pays the same rank-based cash as CashEffect, e.g. failing mission 2 at rank 5 still earns
	/// 2000, then shows the fail panel and blocks input.
	/// </summary>
	public void LevelFail()
	{	
		
		print ("m fail");

		if(playerPosition == 5){
			cash += 2000;
		}else			
			if(playerPosition == 4){
				cash += 4000;
			}else			
				if(playerPosition == 3){
					cash += 6000;
				}else			
					if(playerPosition == 2){
						cash += 8000;
					}else			
						if(playerPosition == 1){
							cash += 10000;
						}

		PlayerPrefs.SetInt("cashEarned",cash); 
		PlayerPrefs.Save (); 

		cameraUI.active = true;
		levelFailPanel.SetActive(true);
		gamePlayPanel.SetActive(false);
		MapCamera.SetActive(false);
		levelFailed = true;

		CarMain.stopContols=true;

		AdsManager.SharedObject().ShowAdmobInterstitial();
	}
	
	/// <summary>
	/// Time runs normally, audio is muted, and the fail panel shows; the interstitial appears only
	/// once per scene and only without the bundle.
	/// </summary>
	void GameOver()
	{	
		Time.timeScale = 1;
		AudioListener.volume = 0;

		cameraUI.active = true;
		levelFailPanel.SetActive(true);
		gamePlayPanel.SetActive(false);
		MapCamera.SetActive(false);
		levelFailed = true;
		
		CarMain.stopContols=true;

		if(!bundlePurchased && showOnce)
		{
			AdsManager.SharedObject().ShowAdmobInterstitial();
			showOnce=false;
		}
		
	}

	/// <summary>
	/// Copies the current HUD values into the stats panel, which resume hides again.
	/// </summary>
	void ShowGameStats()
	{
		gamestats.SetActive(true);
		
		playerposStat.text = playerpos.text;
		CashStat.text = "$"+cash.ToString();
		distanceStat.text = distance.text;
		NitroStat.text = frictionEffect.nitoCount.ToString();
	}

	/// <summary>
	/// Pass thresholds tighten per mission: rank 5 or better in mission 1, 4 in mission 2, 3 in
	/// mission 3, 2 in mission 4. A pass pays out, advances "Mission" by one and marks the level
	/// cleared. Any other mission only sets once.
	/// </summary>
	public void levelDialogue()
	{
		if (!once) {

						// Must be set before CashEffect or LevelFail, which read it to pay out.
						playerPosition=position;
						carAudio.SetActive(false);
						print (playerPosition);
		
						if (PlayerPrefs.GetInt ("Mission") == 1) {

			
								if (playerPosition <= 5) {
									CashEffect ();

										PlayerPrefs.SetInt ("Mission", 2);
										PlayerPrefs.Save ();


										PlayerPrefs.SetString ("Level1Clear", "True");
										PlayerPrefs.Save ();


								} else if (playerPosition > 5) {
									LevelFail ();
								}
			
						} else if (PlayerPrefs.GetInt ("Mission") == 2) {
			
								if (playerPosition <= 4) {
									CashEffect ();

										PlayerPrefs.SetInt ("Mission", 3);
										PlayerPrefs.Save ();


										PlayerPrefs.SetString ("Level2Clear", "True");
										PlayerPrefs.Save ();


								} else if (playerPosition > 4) {
									LevelFail ();
								}
			
						} else if (PlayerPrefs.GetInt ("Mission") == 3) {
			
								if (playerPosition <= 3) {
									CashEffect ();


										PlayerPrefs.SetInt ("Mission", 4);
										PlayerPrefs.Save ();


										PlayerPrefs.SetString ("Level3Clear", "True");
										PlayerPrefs.Save ();




								} else if (playerPosition > 3) {
									LevelFail ();
								}
			
						} else if (PlayerPrefs.GetInt ("Mission") == 4) {
			
								if (playerPosition <= 2) {
									CashEffect ();


										PlayerPrefs.SetInt ("Mission", 5);
										PlayerPrefs.Save ();


										PlayerPrefs.SetString ("Level4Clear", "True");
										PlayerPrefs.Save ();


					



								} else if (playerPosition > 2) {
									LevelFail ();
								}
			
						} 
						once = true;
				}

	}
}
