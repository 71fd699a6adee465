// The host's part of the Unity player: loads the first scene, then turns each typed command into
// input and runs frames at a fixed step. "show" prints what is on screen.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {

	public const float Step = 1f / 30f;

	/// Starts the player: the stored data in prefsPath, the build type, then the first scene.
	public static void Start(string prefsPath, eEXTERNAL_Build_Type buildType, string firstScene = "MainMenu") {
		Engine.Reset();
		PhoneNativeSide.Reset();
		PlayerPrefs.Open(prefsPath);
		Scenes.Register();
		ExternalInterfaceHandler.Instance.BuildType = buildType;
		Application.LoadLevel(firstScene);
		Engine.Frame(Step);
		Engine.Frame(Step);
	}

	static float Arg(string[] words, int i) { return float.Parse(words[i], CultureInfo.InvariantCulture); }

	static void AtViewport(float x, float y) { Input.mousePosition = new Vector3(x * UnityEngine.Screen.width, y * UnityEngine.Screen.height, 0f); }

	/// Runs one command and the frames after it; false once the program has ended.
	public static bool Execute(string line) {
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0]) {
			case "tap":
				GUIItem item = OnScreen<GUIItem>(words[1]);
				if (item == null) Console.WriteLine("no button " + words[1] + " on screen");
				else {
					AtViewport(item.transform.position.x, item.transform.position.y);
					item.SendMessage("OnMouseUpAsButton");
				}
				break;
			case "touch":
				AtViewport(Arg(words, 1), Arg(words, 2));
				Input.mouseDown = Input.mouseHeld = true;
				Engine.Frame(Step);
				Input.mouseHeld = false;
				break;
			case "hold":
				AtViewport(Arg(words, 1), Arg(words, 2));
				Input.mouseDown = Input.mouseHeld = true;
				break;
			case "release":
				Input.mouseHeld = false;
				break;
			case "tilt": Input.acceleration = new Vector3(Arg(words, 1), 0f, 0f); break;
			case "stick": Input.horizontalAxis = Arg(words, 1); break;
			case "back": Input.escapeDown = true; break;
			case "wait":
				for (int i = (int)Math.Round(Arg(words, 1) / Step); i > 1 && !Engine.QuitRequested; i--) Engine.Frame(Step);
				break;
			case "show": Show(); return true;
			case "quit": return false;
			default: Console.WriteLine("unknown command " + words[0]); return true;
		}
		Engine.Frame(Step);
		return !Engine.QuitRequested;
	}

	static bool IsOnScreen(Vector3 p) { return p.x >= 0f && p.x <= 1f && p.y >= 0f && p.y <= 1f; }

	/// The active object of that name and type whose viewport position is on screen.
	public static T OnScreen<T>(string name) where T : Component {
		foreach (T c in Engine.All<T>()) if (c.name == name && IsOnScreen(c.transform.position)) return c;
		return null;
	}

	public static void Show() {
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GUIText t in Engine.All<GUIText>())
			if (t.enabled && IsOnScreen(t.transform.position)) Console.WriteLine("text " + t.name + ": " + t.text);
		foreach (GUIItemButton b in Engine.All<GUIItemButton>())
			if (IsOnScreen(b.transform.position)) Console.WriteLine("button " + b.name + (b.isEnabled() ? " enabled" : " disabled"));
		foreach (GUIItem b in Engine.All<GUIItem>())
			if (!(b is GUIItemButton) && IsOnScreen(b.transform.position)) Console.WriteLine("item " + b.name);
		foreach (DuckBaseClass d in Engine.All<DuckBaseClass>()) {
			if (d.gameObject.layer != 9 || Camera.main == null) continue;
			Vector3 v = Camera.main.WorldToViewportPoint(d.transform.position);
			if (IsOnScreen(v)) Console.WriteLine("animal " + d.transform.parent.name + " at " + v.x.ToString("0.00", CultureInfo.InvariantCulture) + " " + v.y.ToString("0.00", CultureInfo.InvariantCulture) + (d.Die ? " dead" : " lives " + d.LiveBar));
		}
		foreach (Cube c in Engine.All<Cube>()) Console.WriteLine("cube at " + c.transform.position);
	}
}
