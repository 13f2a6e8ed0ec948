// A plain stand-in for the Unity 4 engine (UnityEngine, UnityEngine.UI), not Unity itself: only the
// members that src/, example/ and tests/ call, so the game's scripts build and run on .NET. It has no
// physics, rendering or sound. Engine is the host's loop that Unity's player would run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null); }
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent (string type) { return gameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Calls the named method of this script once the given seconds of game time have passed.
		/// </summary>
		public void Invoke (string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.invokes.RemoveAll(c => c.target == this && c.method == methodName);
		}

		public static void print (object message) { Console.WriteLine(message); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		/// <summary>
		/// Unity 4's older name for activeSelf; setting it is SetActive.
		/// </summary>
		public bool active { get { return activeSelf; } set { activeSelf = value; } }
		public void SetActive (bool value) { activeSelf = value; }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T AddComponent<T> () where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent (string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		public static GameObject Find (string name) { return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name); }
		public static GameObject FindGameObjectWithTag (string tag) { return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag); }
		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag(tag); }
	}

	/// <summary>
	/// Position and rotation are kept in world space; the parent only groups children.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Quaternion localRotation;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();

		public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value) value.children.Add(this);
			}
		}

		/// <summary>
		/// Finds a child by name, active or not.
		/// </summary>
		public Transform FindChild (string name) { return children.FirstOrDefault(c => c.gameObject.name == name); }

		public Vector3 InverseTransformPoint (Vector3 point) { return Quaternion.Inverse(rotation) * (point - position); }

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			eulerAngles = new Vector3(-(float)Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, (float)Math.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }

		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static float Distance (Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		/// <summary>
		/// Turns z degrees about the z axis, then x about the x axis, then y about the y axis, as Unity does.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) { return Axis(0, 1, 0, y) * Axis(1, 0, 0, x) * Axis(0, 0, 1, z); }
		public static Quaternion Euler (Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		static Quaternion Axis (float x, float y, float z, float degrees)
		{
			float half = degrees * Mathf.Deg2Rad / 2, sin = (float)Math.Sin(half);
			return new Quaternion(x * sin, y * sin, z * sin, (float)Math.Cos(half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Quaternion p = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(p.x, p.y, p.z);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);

		public static float Round (float f) { return (float)Math.Round(f); }
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }

		/// <summary>
		/// Lerps the shorter way round, across 360 degrees.
		/// </summary>
		public static float LerpAngle (float a, float b, float t) { return Lerp(a, a + ((b - a) % 360 + 540) % 360 - 180, t); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color clear { get { return new Color(0, 0, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public static Color Lerp (Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public bool Contains (Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>
	/// The host sets this frame's touches and pressed mouse button; Engine.Frame clears them.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int mouseButtonDown = -1;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch (int index) { return touches[index]; }
		public static bool GetMouseButtonDown (int button) { return button == mouseButtonDown; }
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase { Began, Moved }

	public enum RuntimePlatform { Android, WindowsEditor }

	/// <summary>
	/// A level load: progress stays 0 until the end of the frame, when the level is loaded.
	/// </summary>
	public class AsyncOperation
	{
		public float progress;
		internal string level;
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName { get; internal set; } = "";
		public static bool isLoadingLevel { get { return Engine.loads.Count > 0; } }

		public static void LoadLevel (string name) { LoadLevelAsync(name); }

		public static AsyncOperation LoadLevelAsync (string name)
		{
			var load = new AsyncOperation { level = name };
			Engine.loads.Add(load);
			return load;
		}
	}

	/// <summary>
	/// Kept in memory; a missing key reads as "" or 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static string GetString (string key) { return prefs.GetValueOrDefault(key) as string ?? ""; }
		public static int GetInt (string key) { return prefs.GetValueOrDefault(key) as int? ?? 0; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void Save () { }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>
	/// Keeps the colour; nothing is drawn.
	/// </summary>
	public static class GUI
	{
		public static Color color = Color.white;

		public static void DrawTexture (Rect position, Texture2D image) { }
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class Texture2D : Object
	{
		public Texture2D (int width, int height) { }
	}

	public class Material : Object { }

	public class Sprite : Object { }

	public class Camera : Behaviour
	{
		/// <summary>
		/// The Camera of the first active object tagged "MainCamera".
		/// </summary>
		public static Camera main
		{
			get
			{
				GameObject o = GameObject.FindGameObjectWithTag("MainCamera");
				return o ? o.GetComponent<Camera>() : null;
			}
		}
	}

	public class Renderer : Component
	{
		public Material material;
	}

	/// <summary>
	/// Holds velocity and constraints; no physics moves it.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Animation : Behaviour
	{
		string playing;

		public bool Play (string animation, PlayMode mode) { playing = animation; return true; }
		public bool IsPlaying (string name) { return playing == name; }
	}

	public enum PlayMode { StopAll }

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }

		public void Stop () { isPlaying = false; }
	}

	public class LensFlare : Behaviour
	{
		public float brightness;
	}

	public class GUITexture : Behaviour
	{
		public Color color;
		public Rect pixelInset;
	}

	public sealed class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute (string menuName) { }
	}

	/// <summary>
	/// The host's loop, in place of Unity's player: the example and the tests build a scene's objects,
	/// fill their fields and run frames.
	/// </summary>
	public static class Engine
	{
		internal class Call { public MonoBehaviour target; public string method; public float due; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly HashSet<MonoBehaviour> awoken = new HashSet<MonoBehaviour>(), started = new HashSet<MonoBehaviour>();

		/// <summary>
		/// Drops every object, as leaving a scene does, before the host builds the next one.
		/// </summary>
		public static void Clear ()
		{
			objects.Clear();
			invokes.Clear();
			loads.Clear();
			awoken.Clear();
			started.Clear();
		}

		/// <summary>
		/// Runs one frame of the given seconds: Awake, Start, due Invokes, Update, LateUpdate, OnGUI,
		/// then level loads finish and the frame's input clears.
		/// </summary>
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;

			foreach (MonoBehaviour b in Behaviours(false))
				if (awoken.Add(b)) Send(b, "Awake");
			foreach (MonoBehaviour b in Behaviours(true))
				if (started.Add(b)) Send(b, "Start");
			// Due strictly before now, so an Invoke of 0 seconds waits for a later frame.
			foreach (Call call in invokes.Where(c => c.due < Time.time).ToList())
				if (invokes.Remove(call)) Send(call.target, call.method);
			foreach (string message in new[] { "Update", "LateUpdate", "OnGUI" })
				foreach (MonoBehaviour b in Behaviours(true).Where(started.Contains))
					Send(b, message);

			foreach (AsyncOperation load in loads)
			{
				Application.loadedLevelName = load.level;
				load.progress = 1;
			}
			loads.Clear();
			Input.touches = new Touch[0];
			Input.mouseButtonDown = -1;
		}

		static List<MonoBehaviour> Behaviours (bool enabledOnly)
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>())
				.Where(b => b.enabled || !enabledOnly).ToList();
		}

		static void Send (MonoBehaviour target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}
}
