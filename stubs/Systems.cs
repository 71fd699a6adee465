// Stand-in for Unity's systems the game calls: Input (set by the host), Time, Screen, PlayerPrefs
// (kept in a file so that the next run sees them, as on a phone), Debug and WaitForSeconds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public enum KeyCode { Escape }

	/// The host sets the finger, the tilt and the stick; a press and a release last one frame.
	public static class Input {
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		public static float horizontalAxis;
		public static bool mouseHeld, mouseDown, escapeDown;

		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return key == KeyCode.Escape && escapeDown; }
		public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontalAxis : 0f; }

		internal static void EndFrame() { mouseDown = escapeDown = false; }
		internal static void Clear() {
			EndFrame();
			mouseHeld = false;
			mousePosition = acceleration = Vector3.zero;
			horizontalAxis = 0f;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class WaitForSeconds {
		public WaitForSeconds(float seconds) { }
	}

	public static class PlayerPrefs {
		private static readonly Dictionary<string, string> sValues = new Dictionary<string, string>();
		private static string sPath;

		/// Host side: the file that holds the values (read now, written on every change).
		public static void Open(string path) {
			sPath = path;
			sValues.Clear();
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path)) {
				int tab = line.IndexOf('\t');
				if (tab > 0) sValues[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) {
			return sValues.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
		}
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) {
			return sValues.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		private static void Set(string key, string value) {
			sValues[key] = value;
			if (sPath == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in sValues) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(sPath, lines);
		}
	}
}
