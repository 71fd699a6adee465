using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// A player's session through the start (example/'s Host), with its own stored data and a fixed
/// random seed; what the game prints is kept in Output.
public class Play {
	public readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
	private readonly StringWriter mOutput = new StringWriter();

	public Play(eEXTERNAL_Build_Type build = eEXTERNAL_Build_Type.Free, string scene = "MainMenu", params (string key, int value)[] stored) {
		using (StreamWriter w = new StreamWriter(PrefsPath))
			foreach ((string key, int value) in stored) w.WriteLine(key + "\t" + value);
		Console.SetOut(mOutput);
		UnityEngine.Random.seed = 1;
		Host.Start(PrefsPath, build, scene);
	}

	public static Play Hunt(int coins = 0, params (string key, int value)[] stored) {
		Play play = new Play(eEXTERNAL_Build_Type.Free, "MainMenu", stored);
		PlayerPrefs.SetInt("TotalCoins", coins);
		play.Do("wait 0.5", "tap 3_1_gun_image", "wait 1");
		return play;
	}

	public string Output { get { return mOutput.ToString(); } }

	/// Runs the commands; false once the program has ended.
	public bool Do(params string[] commands) {
		foreach (string command in commands) if (!Host.Execute(command)) return false;
		return true;
	}

	public string Text(string name) { GUIText t = Host.OnScreen<GUIText>(name); return t == null ? null : t.text; }
	public bool Shown(string name) { return Host.OnScreen<GUIItem>(name) != null; }
	public bool Enabled(string name) { return Host.OnScreen<GUIItemButton>(name).isEnabled(); }

	/// Touches the first animal on screen.
	public DuckBaseClass Shoot() {
		foreach (DuckBaseClass d in Engine.All<DuckBaseClass>()) {
			Vector3 v = Camera.main.WorldToViewportPoint(d.transform.position);
			if (d.gameObject.layer == 9 && !d.Die && v.x > 0.05f && v.x < 0.95f) {
				Do("touch " + v.x + " " + v.y);
				return d;
			}
		}
		return null;
	}

	public void Miss(int times) { for (int i = 0; i < times; i++) Do("touch 0.5 0.99"); }
}
