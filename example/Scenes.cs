/*
 * Builds the splash and race scenes in code. Each GameObject registers itself with the engine when
 * it is constructed, so every builder clears the engine first, then makes the objects, adds the
 * scripts and fills the fields an inspector would. Race queues the "Race" load and makes the
 * tagged player, five rivals with their driver scripts, the cameras, and a HUD whose fields point
 * at those objects. It returns the HUD for the caller to run frames on. The private helpers make
 * inactive blanks, frozen cars, children, disabled drivers, light sets and labels.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds what the game's scene files would hold: blank objects with the scripts, and every field that
/// the engine would fill from the inspector.
/// </summary>
public static class Scenes
{
	public static splash Splash ()
	{
		// Clearing after building would drop the new objects too; Clear also drops pending loads
		// and Invokes.
		Engine.Clear();
		var loader = new GameObject("Splash").AddComponent<splash>();
		loader.loadingBar = new GameObject("LoadingBar").AddComponent<Image>();
		return loader;
	}

	public static SimpleGUI Race ()
	{
		Engine.Clear();
		// This only queues the load; loadedLevelName turns to "Race" at the end of the first
		// frame.
		Application.LoadLevel("Race");

		GameObject player = Car("Player");
		player.tag = "playerControl";
		player.AddComponent<frictionEffect>();
		// The engine runs Start and Update only for enabled scripts, so the distance count starts
		// from wherever the car stands when this script is enabled.
		player.AddComponent<CarControl>().enabled = false;
		Child(player, "Audio").SetActive(false);
		GameObject body = Child(player, "Body");
		body.AddComponent<Renderer>();

		// The rivals start on the grid ahead of the player, all heading +z.
		var rivals = new GameObject[5];
		for (int i = 0; i < rivals.Length; i++)
		{
			rivals[i] = Car("Rival" + i);
			// i = 0 gives (-3, 0, 5), i = 1 gives (3, 0, 10), and so on up to (-3, 0, 25) for i =
			// 4.
			rivals[i].transform.position = new Vector3(i % 2 == 0 ? -3 : 3, 0, 5 * (i + 1));
		}

		var mainCamera = new GameObject("Main Camera") { tag = "MainCamera" };
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraControl>();
		mainCamera.AddComponent<shakerJS>();
		new GameObject("Main").AddComponent<CarMain>();

		var gui = new GameObject("HUD").AddComponent<SimpleGUI>();
		// Scripts on an inactive object get no messages, not even Awake, until the object is
		// activated.
		gui.MapCamera = Blank("MapCamera", false);
		gui.MapCamera.AddComponent<SmoothFollowCSharp>();

		// As SimpleGUI's placing pairs them: allCars[0..2] on carObjects[0], [3], [4], allCars2 on [1], [2].
		gui.carObjects = rivals;
		// The chained assignment puts one array in both fields, so a change made through either
		// field shows in the other.
		gui.AIScript1 = gui.allCars = new[] { Ai<AI_Script1>(rivals[0]), Ai<AI_Script1>(rivals[3]), Ai<AI_Script1>(rivals[4]) };
		gui.AIScript = gui.allCars2 = new[] { Ai<AI_Script>(rivals[1]), Ai<AI_Script>(rivals[2]) };
		gui.OpponentCars2 = new[] { rivals[0], rivals[3], rivals[4] };
		gui.OpponentCars = new[] { rivals[1], rivals[2] };

		gui.player_bodyColorWhite = body;
		gui.whiteColor_Player = new Material();
		gui.control1 = Blank("Control1");
		gui.control2 = Blank("Control2");
		gui.control3 = Blank("Control3");
		gui.mainCamorange = Blank("CamOrange");
		gui.mainCamorange1 = Blank("CamOrange1");
		gui.mainCamblue = Blank("CamBlue");
		gui.mainCamyellow = Blank("CamYellow");

		gui.gamePlayPanel = Blank("GamePlayPanel", false);
		gui.pausePanel = Blank("PausePanel", false);
		gui.levelClearPanel = Blank("LevelClearPanel", false);
		gui.levelFailPanel = Blank("LevelFailPanel", false);
		gui.gamestats = Blank("GameStats", false);
		gui.cashEffect = Blank("CashEffect", false);
		gui.healthBarfg = Blank("HealthBar", false);
		gui.cameraUI = Blank("CameraUI");

		gui.redLights = Lights("RedLight");
		gui.redLights2 = Lights("RedLight2");
		// Light compares each image's sprite to this object by reference.
		gui.greenLight = new Sprite();
		(gui.trafficLights1 = Blank("TrafficLights1", false)).AddComponent<Animation>();
		(gui.trafficLights2 = Blank("TrafficLights2", false)).AddComponent<Animation>();
		gui.needleSprite = Blank("Needle");
		gui.needleSprite2 = Blank("Needle2");
		// The Transform is kept; its audio property reaches the AudioSource.
		gui.bgMusic = Blank("Music").AddComponent<AudioSource>().transform;

		gui.playerpos = Label("Place");
		gui.playerpos2 = Label("Place2");
		gui.distance = Label("Distance");
		gui.distance2 = Label("Distance2");
		gui.playerposStat = Label("PlaceStat");
		gui.distanceStat = Label("DistanceStat");
		gui.NitroStat = Label("NitroStat");
		gui.CashStat = Label("CashStat");

		var fade = new GameObject("Fader");
		fade.AddComponent<GUITexture>().color = new Color(0, 0, 0, 1);
		fade.AddComponent<fader>();

		var headlights = new GameObject("Flares").AddComponent<flares>();
		(headlights.flarer = new GameObject("FlareR")).AddComponent<LensFlare>();
		(headlights.flarel = new GameObject("FlareL")).AddComponent<LensFlare>();

		new GameObject("Ramp").AddComponent<rampPosition>().transform.position = new Vector3(2, 0, 100);
		return gui;
	}

	static GameObject Blank (string name, bool active = true)
	{
		var o = new GameObject(name);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// A car held still by its constraints until the race starts.
	/// </summary>
	static GameObject Car (string name)
	{
		var car = new GameObject(name);
		car.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		return car;
	}

	static GameObject Child (GameObject parent, string name)
	{
		var child = new GameObject(name);
		// Setting parent also adds the child to the parent's list, which FindChild searches;
		// positions stay in world space.
		child.transform.parent = parent.transform;
		return child;
	}

	static T Ai<T> (GameObject car) where T : MonoBehaviour, new()
	{
		var ai = car.AddComponent<T>();
		// Disabled, so the driver gets no Start or Update until something enables it.
		ai.enabled = false;
		return ai;
	}

	static GameObject[] Lights (string name)
	{
		var lights = new GameObject[3];
		for (int i = 0; i < lights.Length; i++)
			(lights[i] = Blank(name + i, false)).AddComponent<Image>();
		return lights;
	}

	static Text Label (string name) { return new GameObject(name).AddComponent<Text>(); }
}
