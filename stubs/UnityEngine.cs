// Stand-in for the Unity engine: only the members src/ uses, plus Host, the host's driver that runs
// the frames. No renderer, physics, audio, device or Java here: what the game asks of those is kept
// as one line a call through Debug.Log.
using System;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

public struct Vector2 {
	public float x, y;
	public Vector2 (float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3 {
	public float x, y, z;
	public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator - (Vector3 a, Vector3 b) { return a + b * -1; }
	public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	public static bool operator == (Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }
	public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
	public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp (t, 0f, 1f); }
	public override bool Equals (object o) { return o is Vector3 && this == (Vector3)o; }
	/// <summary>
	/// Every vector hashes to 0 here, unlike Unity, which mixes the components.
	/// </summary>
	public override int GetHashCode () { return 0; }
	public override string ToString () { return "(" + x.ToString ("F2") + ", " + y.ToString ("F2") + ", " + z.ToString ("F2") + ")"; }
}

public struct Quaternion {
	N.Quaternion q;
	Quaternion (N.Quaternion q) { this.q = q; }
	public static Quaternion identity { get { return new Quaternion (N.Quaternion.Identity); } }
	// Degrees, applied z, then x, then y, as the engine does.
	public static Quaternion Euler (float x, float y, float z) {
		float rad = (float)Math.PI / 180;
		return new Quaternion (N.Quaternion.CreateFromYawPitchRoll (y * rad, x * rad, z * rad));
	}
	public static Quaternion LookRotation (Vector3 forward) {
		float length = (float)Math.Sqrt (forward.x * forward.x + forward.y * forward.y + forward.z * forward.z);
		float deg = 180 / (float)Math.PI;
		return Euler ((float)Math.Asin (-forward.y / length) * deg, (float)Math.Atan2 (forward.x, forward.z) * deg, 0);
	}
	public static Quaternion Slerp (Quaternion a, Quaternion b, float t) { return new Quaternion (N.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0f, 1f))); }
	public static Quaternion operator * (Quaternion a, Quaternion b) { return new Quaternion (a.q * b.q); }
	public static Vector3 operator * (Quaternion a, Vector3 v) {
		N.Vector3 r = N.Vector3.Transform (new N.Vector3 (v.x, v.y, v.z), a.q);
		return new Vector3 (r.X, r.Y, r.Z);
	}
	public static bool operator == (Quaternion a, Quaternion b) { return Math.Abs (N.Quaternion.Dot (a.q, b.q)) > 0.999999f; }
	public static bool operator != (Quaternion a, Quaternion b) { return !(a == b); }
	public override bool Equals (object o) { return o is Quaternion && this == (Quaternion)o; }
	public override int GetHashCode () { return 0; }
}

public static class Mathf {
	public static float Abs (float f) { return Math.Abs (f); }
	public static float Floor (float f) { return (float)Math.Floor (f); }
}

public static class Time {
	public static float deltaTime, timeSinceLevelLoad;
}

public static class Screen {
	/// <summary>
	/// A fixed width; Unity reports the real screen's.
	/// </summary>
	public static int width = 1280;
}

public static class Random {
	internal static System.Random source;
	/// <summary>
	/// Unity's Random.value can also return 1 and is seeded anew each run; this one never reaches 1
	/// and repeats the same numbers after each Host.Reset, which seeds it with 0.
	/// </summary>
	public static float value { get { return (float)source.NextDouble (); } }
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
public enum KeyCode { D, L, S, Escape }
public enum SystemLanguage { English, Japanese }

public struct Touch {
	public Vector2 position;
	public TouchPhase phase;
}

// The host sets the touches and the keys held for each frame.
public static class Input {
	public static List<Touch> touches = new List<Touch> ();
	public static List<KeyCode> keys = new List<KeyCode> ();
	internal static List<KeyCode> lastKeys = new List<KeyCode> ();
	public static int touchCount { get { return touches.Count; } }
	public static Touch GetTouch (int index) { return touches [index]; }
	public static bool GetKey (KeyCode key) { return keys.Contains (key); }
	public static bool GetKeyDown (KeyCode key) { return keys.Contains (key) && !lastKeys.Contains (key); }
}

public static class Application {
	public static SystemLanguage systemLanguage;
	public static int loadedLevel;
	internal static int levelToLoad = -1;
	public static void LoadLevel (int index) { levelToLoad = index; }
	public static void CaptureScreenshot (string filename, int superSize = 0) { Debug.Log ("Application.CaptureScreenshot(" + filename + ", " + superSize + ")"); }
	/// <summary>
	/// Only logs and the program goes on, unlike a Unity player, which closes.
	/// </summary>
	public static void Quit () { Debug.Log ("Application.Quit()"); }
}

public static class PlayerPrefs {
	/// <summary>
	/// Values live only in memory and Host.Reset clears them, unlike Unity, which keeps them
	/// between runs.
	/// </summary>
	internal static Dictionary<string, int> ints = new Dictionary<string, int> ();
	public static int GetInt (string key) { int value; ints.TryGetValue (key, out value); return value; }
	public static void SetInt (string key, int value) { ints [key] = value; }
	public static void DeleteKey (string key) { ints.Remove (key); }
}

public static class Debug {
	public static List<string> records = new List<string> ();
	public static void Log (object message) { Console.WriteLine (message); records.Add ("" + message); }
}

public class Object {
	public string name;
	public static void Destroy (Object obj) {
		// Takes effect at once and only on a GameObject, as anything else fails the cast; Unity
		// puts destruction off until later in the frame and also destroys components.
		GameObject go = (GameObject)obj;
		go.activeSelf = false;
		GameObject.all.Remove (go);
	}
	public static void DontDestroyOnLoad (Object target) { ((GameObject)target).kept = true; }
}

public class GameObject : Object {
	internal static List<GameObject> all = new List<GameObject> ();
	internal static bool loading;
	internal List<Component> components = new List<Component> ();
	internal bool kept, visible;
	public string tag = "Untagged";
	public bool activeSelf = true;
	public Transform transform;

	public GameObject (string name) {
		this.name = name;
		all.Add (this);
		transform = AddComponent<Transform> ();
	}
	public static GameObject Find (string name) { return all.Find (delegate (GameObject go) { return go.activeSelf && go.name == name; }); }
	public static GameObject FindGameObjectWithTag (string tag) { return all.Find (delegate (GameObject go) { return go.activeSelf && go.tag == tag; }); }
	public T GetComponent<T> () where T : Component { return (T)components.Find (delegate (Component c) { return c is T; }); }
	// Awake (and OnEnable) run at once, or, while the host builds a level, once it is built.
	public T AddComponent<T> () where T : Component, new () {
		T component = new T ();
		component.gameObject = this;
		component.name = name;
		components.Add (component);
		if (activeSelf && !loading) component.Wake ();
		return component;
	}
	/// <summary>
	/// Deactivating sends no OnDisable, unlike Unity.
	/// </summary>
	public void SetActive (bool value) {
		if (value == activeSelf) return;
		activeSelf = value;
		if (value) foreach (Component c in components.ToArray ()) c.Wake ();
	}
	// Reaches disabled behaviours too, as the engine's messages do.
	public void SendMessage (string methodName, object value = null) {
		// A method that no component has is skipped silently, unlike Unity's default SendMessage,
		// which logs an error when nothing receives it.
		foreach (Component c in components.ToArray ()) c.Call (methodName, value);
	}
}

public class Component : Object {
	public GameObject gameObject;
	internal bool awake, started;
	public Transform transform { get { return gameObject.transform; } }
	public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	internal virtual bool on { get { return gameObject.activeSelf; } }
	internal void Wake () {
		if (!awake) {
			awake = true;
			Call ("Awake", null);
		}
		if (on) Call ("OnEnable", null);
	}
	// Messages are called by name, private methods included.
	internal void Call (string method, object value) {
		MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null) m.Invoke (this, m.GetParameters ().Length == 0 ? null : new object[] { value });
	}
}

public class Behaviour : Component {
	bool isEnabled = true;
	public bool enabled {
		get { return isEnabled; }
		set {
			bool was = on;
			// Turning a behaviour off sends no OnDisable, unlike Unity.
			isEnabled = value;
			if (awake && !was && on) Call ("OnEnable", null);
		}
	}
	internal override bool on { get { return isEnabled && gameObject.activeSelf; } }
}

public class MonoBehaviour : Behaviour { }

public class Transform : Component {
	public Vector3 position;
	public Quaternion rotation = Quaternion.identity;
	public Vector3 forward { get { return rotation * new Vector3 (0, 0, 1); } }
	public Vector3 up { get { return rotation * new Vector3 (0, 1, 0); } }
	// Degrees about the transform's own axes.
	public void Rotate (Vector3 eulers) { rotation = rotation * Quaternion.Euler (eulers.x, eulers.y, eulers.z); }
}

// A box of the given size around the object's position.
public class Collider : Component {
	public Vector3 size = new Vector3 (1, 1, 1);
	internal bool Overlaps (Collider other) {
		Vector3 d = transform.position - other.transform.position;
		return Math.Abs (d.x) * 2 < size.x + other.size.x && Math.Abs (d.y) * 2 < size.y + other.size.y && Math.Abs (d.z) * 2 < size.z + other.size.z;
	}
}

// A blank placeholder: no sound, only a name.
public class AudioClip : Object {
	public AudioClip (string name) { this.name = name; }
}

public class AudioSource : Behaviour {
	public static void PlayClipAtPoint (AudioClip clip, Vector3 position) { Debug.Log ("AudioSource.PlayClipAtPoint(" + clip.name + ", " + position + ")"); }
}

// The Java bridge: no Java here. Calls are kept; objects it hands back are named by where they came from.
public class AndroidJavaObject {
	protected string className;
	public AndroidJavaObject (string className, params object[] args) { this.className = className; }
	public void Call (string methodName, params object[] args) { Record (methodName, args); }
	protected void Record (string methodName, object[] args) {
		string[] shown = Array.ConvertAll (args, delegate (object a) { return a is string[] ? "[" + string.Join (", ", (string[])a) + "]" : "" + a; });
		Debug.Log (className + "." + methodName + "(" + string.Join (", ", shown) + ")");
	}
	public override string ToString () { return className; }
}

public class AndroidJavaClass : AndroidJavaObject {
	public AndroidJavaClass (string className) : base (className) { }
	public void CallStatic (string methodName, params object[] args) { Record (methodName, args); }
	public T CallStatic<T> (string methodName, params object[] args) {
		Record (methodName, args);
		return (T)(object)new AndroidJavaObject (className + "." + methodName + "()");
	}
	public T GetStatic<T> (string fieldName) { return (T)(object)new AndroidJavaObject (className + "." + fieldName); }
}

// The host's driver: the levels' builders, the frames and the pause/resume the device sends.
public static class Host {
	static Action[] levels;
	static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>> ();

	// Starts afresh, with no objects and no records; level 0 loads on the first frame.
	public static void Reset (params Action[] builders) {
		levels = builders;
		GameObject.all.Clear ();
		Debug.records.Clear ();
		PlayerPrefs.ints.Clear ();
		Input.touches.Clear ();
		Input.keys.Clear ();
		Input.lastKeys.Clear ();
		touching.Clear ();
		Random.source = new System.Random (0);
		Application.LoadLevel (0);
	}

	public static void Frame (float deltaTime) {
		if (Application.levelToLoad >= 0) Load ();
		Time.deltaTime = deltaTime;
		Time.timeSinceLevelLoad += deltaTime;
		List<Component> live = new List<Component> ();
		foreach (GameObject go in GameObject.all.ToArray ()) live.AddRange (go.components);
		foreach (Component c in live) {
			if (c.on && !c.started) {
				c.started = true;
				c.Call ("Start", null);
			}
		}
		foreach (Component c in live) if (c.on && c.started) c.Call ("Update", null);
		Triggers ();
		Visibility ();
		Input.lastKeys = new List<KeyCode> (Input.keys);
	}

	public static void Pause (bool pause) {
		foreach (GameObject go in GameObject.all.ToArray ()) go.SendMessage ("OnApplicationPause", pause);
	}

	static void Load () {
		Application.loadedLevel = Application.levelToLoad;
		Application.levelToLoad = -1;
		foreach (GameObject go in GameObject.all.ToArray ()) if (!go.kept) Object.Destroy (go);
		Time.timeSinceLevelLoad = 0;
		int first = GameObject.all.Count;
		GameObject.loading = true;
		levels [Application.loadedLevel] ();
		GameObject.loading = false;
		foreach (GameObject go in GameObject.all.GetRange (first, GameObject.all.Count - first)) {
			if (go.activeSelf) foreach (Component c in go.components.ToArray ()) c.Wake ();
		}
	}

	// OnTriggerEnter on the first frame two boxes overlap, OnTriggerStay on the frames after, to both.
	static void Triggers () {
		List<Collider> colliders = new List<Collider> ();
		foreach (GameObject go in GameObject.all) {
			Collider collider = go.GetComponent<Collider> ();
			if (collider != null) colliders.Add (collider);
		}
		HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>> ();
		for (int i = 0; i < colliders.Count; i++) {
			for (int j = i + 1; j < colliders.Count; j++) {
				Collider a = colliders [i], b = colliders [j];
				if (!a.gameObject.activeSelf || !b.gameObject.activeSelf || !a.Overlaps (b)) continue;
				Tuple<Collider, Collider> pair = Tuple.Create (a, b);
				string message = touching.Contains (pair) ? "OnTriggerStay" : "OnTriggerEnter";
				now.Add (pair);
				a.gameObject.SendMessage (message, b);
				b.gameObject.SendMessage (message, a);
			}
		}
		// A pair that stops overlapping just drops out of the set; no OnTriggerExit is sent,
		// unlike Unity.
		touching = now;
	}

	// Seen means in front of the object tagged MainCamera.
	static void Visibility () {
		Transform camera = GameObject.FindGameObjectWithTag ("MainCamera").transform;
		Vector3 f = camera.forward;
		foreach (GameObject go in GameObject.all.ToArray ()) {
			Vector3 d = go.transform.position - camera.position;
			bool seen = go.activeSelf && d.x * f.x + d.y * f.y + d.z * f.z > 0;
			if (seen == go.visible) continue;
			go.visible = seen;
			go.SendMessage (seen ? "OnBecameVisible" : "OnBecameInvisible");
		}
	}
}

}

namespace UnityEngine.UI {

public class Text : Behaviour {
	public string text = "";
}

}
