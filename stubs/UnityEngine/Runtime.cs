// Stand-in for Unity's runtime services (UnityEngine): Time, Input (set by the host for one frame),
// Screen (1080 x 1920), Application, Debug and PlayerPrefs (a key=value text file).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		internal static double clock;
		public static float deltaTime;
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time => (float)clock;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape, Menu }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// The host sets the touches and keys for one frame; the accelerometer keeps its reading.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		public static Vector3 acceleration;

		public static int touchCount => touches.Length;
		public static bool GetKeyDown (KeyCode key) => keysDown.Contains (key);

		internal static void Clear ()
		{
			touches = new Touch[0];
			keysDown.Clear ();
		}
	}

	public static class Screen
	{
		public static int width => 1080;
		public static int height => 1920;
	}

	public enum SystemLanguage { English, Russian }

	public static class Application
	{
		public static int targetFrameRate;
		// Set by the host, as the player settings would.
		public static string version = "";
		public static event Action quitting;

		/// <summary>
		/// Read from the LANG environment variable, Russian when it starts with ru and English
		/// otherwise; Unity asks the operating system.
		/// </summary>
		public static SystemLanguage systemLanguage =>
			(Environment.GetEnvironmentVariable ("LANG") ?? "").StartsWith ("ru") ? SystemLanguage.Russian : SystemLanguage.English;

		public static void OpenURL (string url) => Console.WriteLine ("[app] open " + url);

		/// <summary>
		/// Only prints and raises quitting, and the program goes on running, unlike a Unity player,
		/// which closes.
		/// </summary>
		public static void Quit ()
		{
			Console.WriteLine ("[app] quit");
			quitting?.Invoke ();
		}
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	// Read from PLAYERPREFS_FILE (else PlayerPrefs.txt) at first use, written on each set.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;

		static string Path => Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, string> ();
					if (File.Exists (Path))
						foreach (var line in File.ReadAllLines (Path).Where (l => l.Contains ('=')))
							prefs [line.Substring (0, line.IndexOf ('='))] = line.Substring (line.IndexOf ('=') + 1);
				}
				return prefs;
			}
		}

		internal static void Reload () => prefs = null;

		public static int GetInt (string key, int defaultValue) =>
			Prefs.TryGetValue (key, out var v) && int.TryParse (v, NumberStyles.Integer, CultureInfo.InvariantCulture, out var i) ? i : defaultValue;

		public static float GetFloat (string key, float defaultValue) =>
			Prefs.TryGetValue (key, out var v) && float.TryParse (v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;

		public static void SetInt (string key, int value) => Set (key, value.ToString (CultureInfo.InvariantCulture));
		public static void SetFloat (string key, float value) => Set (key, value.ToString (CultureInfo.InvariantCulture));

		static void Set (string key, string value)
		{
			Prefs [key] = value;
			File.WriteAllLines (Path, Prefs.Select (p => p.Key + "=" + p.Value));
		}
	}
}
