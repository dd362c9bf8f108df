// The start: the host's part. Builds the title (level 0) and the race (level 1) as the engine would
// load them from their scenes, runs frames at a fixed deltaTime and turns typed commands into input.
using System;
using UnityEngine;
using UnityEngine.UI;

public class Program {
	/// <summary>
	/// At 1/32 s a frame, "wait 32" is one second and "wait 48" is 1.5 s.
	/// </summary>
	public const float deltaTime = 1 / 32f;

	public static void Main (string[] args) {
		// Enum.Parse here is case-sensitive, so a misspelt language throws before the loop starts.
		Begin (args.Length > 0 ? (SystemLanguage)Enum.Parse (typeof (SystemLanguage), args [0]) : SystemLanguage.English);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) {
				// A bad command, such as a missing word or an unknown object, prints its
				// exception's message and the loop goes on to the next line.
				Console.WriteLine (e.Message);
			}
		}
	}

	public static void Begin (SystemLanguage language) {
		Application.systemLanguage = language;
		Host.Reset (Title, Race);
		Host.Frame (deltaTime);
	}

	static void Title () {
		// Host.Visibility reads the object tagged MainCamera on every frame, so each level needs
		// one; this bare one serves the title.
		new GameObject ("Main Camera").tag = "MainCamera";
		new GameObject ("Buttons").AddComponent<Buttons> ();
		new GameObject ("GameFeat").AddComponent<GameFeat> ();
		GameObject nend = new GameObject ("NendIcon");
		nend.AddComponent<NendController> ().icon = nend.AddComponent<NendAdIcon> ();
		new GameObject ("ScoreBoard").AddComponent<ScoreBoard> ();
		new GameObject ("Capture").AddComponent<Capture> ();
	}

	static void Race () {
		new GameObject ("AdMobManager").AddComponent<AdMobManager> ();
		GameObject car = Item ("Car", 269, 384, 1);
		car.tag = "car";
		car.AddComponent<Player> ().maxspeed = 20;
		new GameObject ("WheelL").AddComponent<Wheel> ();
		new GameObject ("WheelR").AddComponent<Wheel> ();
		GameObject camera = new GameObject ("Camera");
		// The race camera carries that tag too, and its GameManager is what "send Camera
		// GameStart" reaches.
		camera.tag = "MainCamera";
		GameManager manager = camera.AddComponent<GameManager> ();
		manager.GoalPos = 480;
		manager.player = car;
		manager.timeText = new GameObject ("HUD").AddComponent<Text> ();
		manager.resultCanvas = new GameObject ("ResultCanvas");
		// Deactivated before Result and Text are added, so Host.Load skips waking them; their
		// Awake and OnEnable wait for SetActive (true).
		manager.resultCanvas.SetActive (false);
		manager.resultCanvas.AddComponent<Result> ();
		manager.resultText = manager.resultCanvas.AddComponent<Text> ();
		MyCamera follow = camera.AddComponent<MyCamera> ();
		follow.distance = 4;
		follow.cameraheight = 2;
		Item ("Coin1", 269, 400, 2).AddComponent<Coin> ().coinsound = new AudioClip ("coin");
		Item ("Coin2", 269, 410, 2).AddComponent<Coin> ().coinsound = new AudioClip ("coin");
		Pow pow = Item ("Pow", 269, 425, 2).AddComponent<Pow> ();
		pow.powsound = new AudioClip ("pow");
		pow.powup = 10;
		// With half sizes 2 and 0.5 the boxes meet only within 2.5 of x 277, so a car on x 269
		// must steer right to hit the wall.
		Item ("Wall", 277, 464.5f, 4).AddComponent<Wall> ().wallsound = new AudioClip ("wall");
	}

	static GameObject Item (string name, float x, float z, float size) {
		GameObject go = new GameObject (name);
		go.transform.position = new Vector3 (x, 0.4f, z);
		go.AddComponent<Collider> ().size = new Vector3 (size, size, size);
		return go;
	}

	// send OBJECT METHOD [ARG], wait N, left N, right N, key K, pause, resume; then prints the state.
	public static void Command (string line) {
		string[] word = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) return;
		switch (word [0]) {
		case "send":
			// ARG arrives as a string, or null when absent; an unknown or inactive name makes Find
			// return null and the call throw.
			GameObject.Find (word [1]).SendMessage (word [2], word.Length > 3 ? word [3] : null);
			break;
		case "wait":
			Frames (int.Parse (word [1]), -1);
			break;
		case "left":
			Frames (int.Parse (word [1]), 0);
			break;
		case "right":
			Frames (int.Parse (word [1]), 1);
			break;
		case "key":
			// Held for one frame only; Host.Frame then copies the keys into lastKeys, so
			// GetKeyDown is true on that frame alone.
			Input.keys.Add ((KeyCode)Enum.Parse (typeof (KeyCode), word [1]));
			Host.Frame (deltaTime);
			Input.keys.Clear ();
			break;
		case "pause":
			Host.Pause (true);
			break;
		case "resume":
			Host.Pause (false);
			break;
		default:
			Console.WriteLine ("commands: send OBJECT METHOD [ARG], wait N, left N, right N, key K, pause, resume");
			return;
		}
		// The car's part appears only while an active object is tagged car, that is, during the
		// race.
		string state = "level " + Application.loadedLevel;
		GameObject player = GameObject.FindGameObjectWithTag ("car");
		if (player != null) state += " car " + player.transform.position + " speed " + player.GetComponent<Player> ().speed.ToString ("F2");
		foreach (GameObject go in GameObject.all) {
			Text text = go.GetComponent<Text> ();
			if (text != null && text.enabled && go.activeSelf) state += "\n" + text.text;
		}
		Console.WriteLine (state);
	}

	// N frames, with no touch (side -1) or a touch held on the left (0) or right (1) half of the screen.
	static void Frames (int count, int side) {
		for (int i = 0; i < count; i++) {
			Input.touches.Clear ();
			if (side >= 0) {
				Touch touch = new Touch ();
				// With Screen.width 1280, side 0 touches x 320 and side 1 touches x 960, the
				// middles of the two halves.
				touch.position = new Vector2 (Screen.width * (side * 2 + 1) / 4f, 0);
				// Began on the first frame and Stationary after it, as a held finger would report.
				touch.phase = i == 0 ? TouchPhase.Began : TouchPhase.Stationary;
				Input.touches.Add (touch);
			}
			Host.Frame (deltaTime);
		}
		Input.touches.Clear ();
	}
}
