/*
 * Plays one race with no one at the controls. It stores the menu's prefs from the arguments, runs
 * the splash until MainMenu loads and builds the race scene. It then steps frames through the
 * start lights, a placing, a boost touch, pause and resume, the stats panel and the finish,
 * printing what the HUD shows after each step. Drive, Light and Panels read player and gui, so
 * they run only after both are set.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Does the engine's part for one race: dotnet run --project example -- [mission] [colour] [place]
int mission = args.Length > 0 ? int.Parse(args[0]) : 1;
string colour = args.Length > 1 ? args[1] : "orange";
// Missing arguments give mission 1, the orange car and first place.
int place = args.Length > 2 ? int.Parse(args[2]) : 1;

// What the main menu stores before the race.
PlayerPrefs.SetInt("Mission", mission);
PlayerPrefs.SetString(colour + "CarControl", "True");

splash loader = Scenes.Splash();
// A level load finishes at the end of the frame that queued it, so this loop ends after the frame
// in which MainMenu is queued.
while (Application.loadedLevelName != "MainMenu")
{
	Engine.Frame(0.02f);
	Console.WriteLine("splash: loading bar " + loader.loadingBar.fillAmount + ", level " + Application.loadedLevelName);
}

SimpleGUI gui = Scenes.Race();
GameObject player = GameObject.FindWithTag("playerControl");
frictionEffect car = player.GetComponent<frictionEffect>();
CarControl controls = player.GetComponent<CarControl>();

Drive(0.02f);
Console.WriteLine("race: mission " + mission + ", " + colour + " car, control " + (gui.control1.activeSelf ? 1 : gui.control2.activeSelf ? 2 : 3));
for (int i = 1; i <= 6; i++)
{
	Drive(0.5f);
	Console.WriteLine(i * 0.5f + " s: lights " + string.Join(" ", gui.redLights.Select(Light)) + (controls.enabled ? ", racing" : ", held"));
}

// The player drives 20 m/s for 5 s, onto checkpoint 1; place - 1 rivals are on checkpoint 2.
player.rigidbody.velocity = new Vector3(0, 0, 20);
// 250 frames of 20 * 0.02 = 0.4 m each carry the player 100 m along z.
Drive(5);
car.checkPoint = 1;
int ahead = place - 1;
// ahead counts down across both lists, so only the first place - 1 rivals get checkpoint 2; for
// place 3 these are allCars[0] and allCars[1].
foreach (AI_Script1 ai in gui.allCars) ai.checkPoint = ahead-- > 0 ? 2 : 0;
foreach (AI_Script ai in gui.allCars2) ai.checkPoint = ahead-- > 0 ? 2 : 0;
Drive(0.02f);
Quaternion needle = gui.needleSprite.transform.localRotation;
// For a turn about z alone, z and w are the sine and cosine of half the angle, so 2 * atan2(z, w)
// gives the angle, here in degrees rounded to 0.1.
Console.WriteLine("driving: place " + gui.playerpos.text + ", distance " + gui.distance.text + ", needle " + Math.Round(2 * Math.Atan2(needle.z, needle.w) * Mathf.Rad2Deg, 1));

// At 1280 wide the touch lands at (1152, 64); the frame clears Input.touches, so it counts for one
// frame only.
Input.touches = new[] { new Touch { position = new Vector2(Screen.width * 0.9f, Screen.width * 0.05f), phase = TouchPhase.Began } };
Drive(0.02f);
Console.WriteLine("boost touched: switchCounter " + CarControl.switchCounter + ", carBoost " + CarControl.carBoost);

gui.pause();
Drive(0.02f);
Console.WriteLine("paused: timeScale " + Time.timeScale + ", " + Panels());
gui.resume();
Drive(0.02f);
Console.WriteLine("resumed: timeScale " + Time.timeScale + ", " + Panels());

// The stats panel's animation event.
gui.Invoke("ShowGameStats", 0);
// A zero-second Invoke fires in the next frame, the first of these two.
Drive(0.04f);
Console.WriteLine("stats: place " + gui.playerposStat.text + ", " + gui.CashStat.text + ", " + gui.distanceStat.text + ", nitro " + gui.NitroStat.text);

// Mission 5 counts the knocks the car took on the way.
if (mission == 5) controls.currentHealth = 90;
car.lapFinished = true;
Drive(0.02f);
gui.levelDialogue();
Drive(0.02f);
Console.WriteLine("finish: place " + SimpleGUI.playerPosition + ", " + Panels() + ", cash " + PlayerPrefs.GetInt("cashEarned") + ", Mission " + PlayerPrefs.GetInt("Mission"));
Console.WriteLine("ads asked: banners " + AdsManager.SharedObject().banners + ", interstitials " + AdsManager.SharedObject().interstitials);

// Moves the player by its velocity each frame, as the physics would, and runs the frames.
void Drive (float seconds)
{
	// Frames are Round(seconds / 0.02): 1 for 0.02, 25 for 0.5, 250 for 5.
	for (int i = 0; i < Mathf.Round(seconds / 0.02f); i++)
	{
		// The step is scaled by timeScale, so the car stands still while the game is paused.
		player.transform.position += player.rigidbody.velocity * (0.02f * Time.timeScale);
		Engine.Frame(0.02f);
	}
}

string Light (GameObject light)
{
	return !light.activeSelf ? "off" : light.GetComponent<Image>().sprite == gui.greenLight ? "green" : "red";
}

string Panels ()
{
	string[] names = { "game play", "pause", "clear", "fail", "stats" };
	GameObject[] panels = { gui.gamePlayPanel, gui.pausePanel, gui.levelClearPanel, gui.levelFailPanel, gui.gamestats };
	// names and panels pair up by index, so both arrays must keep the same length and order.
	return "panels up: " + string.Join(" ", names.Where((name, i) => panels[i].activeSelf));
}
