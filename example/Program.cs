// The host's part. Unity would load the game's scenes and call its scripts; here this makes the
// persistent "GM" object, registers a builder for each scene (Scenes.cs), loads the start scene and
// plays the game from typed commands, one a line, printing what the game does.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Program
{
	/// <summary>
	/// Every Engine.Frame advances the clock by this much, so one frame is 0.02 s of game time and
	/// 50 frames make a second.
	/// </summary>
	const float FrameTime = 0.02f;
	/// <summary>
	/// Set by OnQuit when Application.quitting fires; it ends the reading loop, cuts a Run short
	/// and makes Command ignore later lines.
	/// </summary>
	static bool quit;

	public static void Main (string[] args)
	{
		// With no argument the game opens on the Splash scene.
		Start (args.Length > 0 ? args [0] : "Splash");
		string line;
		while (!quit && (line = Console.ReadLine ()) != null)
			Command (line);
	}

	// A fresh world: the GM object, the scene builders, then the named scene.
	public static void Start (string scene)
	{
		Engine.Reset ();
		quit = false;
		// Removing before adding keeps a single subscription, so calling Start again for a fresh
		// world does not run OnQuit twice.
		Application.quitting -= OnQuit;
		Application.quitting += OnQuit;
		Application.version = "1.0";
		MakeGM ();
		RegisterScenes ();
		SceneManager.LoadScene (scene);
		// One frame for the GM's Awake and the load, one for the scene's Start.
		Run (2 * FrameTime);
	}

	static void OnQuit () => quit = true;

	public static void Command (string line)
	{
		// Runs of spaces give no empty words, and a line whose first word starts with # is a
		// comment and is skipped.
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (quit || w.Length == 0 || w [0].StartsWith ("#"))
			return;
		switch (w [0]) {
		case "wait":
			Run (Number (w [1]));
			break;
		case "tap":
			var point = new Vector2 (Number (w [1]), Number (w [2]));
			// A tap is a Began touch for one frame, then an Ended touch at the same point for the
			// next; the engine clears input after each frame.
			Input.touches = new[] { new Touch { position = point, phase = TouchPhase.Began } };
			Run (FrameTime);
			Input.touches = new[] { new Touch { position = point, phase = TouchPhase.Ended } };
			Run (FrameTime);
			break;
		case "key":
			Input.keysDown.Add (Enum.Parse<KeyCode> (w [1]));
			Run (FrameTime);
			break;
		case "click":
			var button = Part<Button> (w [1]);
			var canvas = button?.GetComponentInParent<Canvas> ();
			// As with a real click, nothing happens while the button is not interactable or its
			// parent canvas is disabled, yet a frame still runs.
			if (button != null && button.interactable && (canvas == null || canvas.enabled))
				button.onClick.Invoke ();
			Run (FrameTime);
			break;
		case "toggle":
			var toggle = Part<Toggle> (w [1]);
			if (toggle != null)
				toggle.isOn = !toggle.isOn;
			Run (FrameTime);
			break;
		case "slide":
			var slider = Part<Slider> (w [1]);
			if (slider != null)
				slider.value = Number (w [2]);
			Run (FrameTime);
			break;
		case "gui":
			// Everything after the word gui, trimmed, is the label taken as pressed: "gui  Play
			// again " gives "Play again", and it holds for one frame's OnGUI.
			GUI.pressed = line.Trim ().Substring (3).Trim ();
			Run (FrameTime);
			break;
		case "tilt":
			// Runs no frame, so only the frames of later commands see the new value.
			Input.acceleration = new Vector3 (Number (w [1]), Number (w [2]), Number (w [3]));
			break;
		case "show":
			Show ();
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	/// <summary>
	/// Invariant culture, so 0.5 parses the same under any system locale.
	/// </summary>
	static float Number (string s) => float.Parse (s, CultureInfo.InvariantCulture);

	static void Run (float seconds)
	{
		// The frame count is the rounded ratio, so wait 1 runs 50 frames and wait 0.1 runs 5; the
		// loop stops early once quit is set.
		for (int i = 0; i < Math.Round (seconds / FrameTime) && !quit; i++)
			Engine.Frame (FrameTime);
	}

	/// <summary>
	/// Prints a note when the object or the component is missing; the null result lets each command
	/// skip its action yet still run its frame.
	/// </summary>
	static T Part<T> (string name) where T : Component
	{
		var part = GameObject.Find (name)?.GetComponent<T> ();
		if (part == null)
			Console.WriteLine ("no " + typeof (T).Name + " on " + name);
		return part;
	}

	// Each active object with its screen point and the state of its parts, the mixer, and what OnGUI drew.
	static void Show ()
	{
		var camera = Camera.main;
		foreach (var o in Engine.Objects.Where (o => o.activeInHierarchy)) {
			var s = new StringBuilder (o.name);
			var t = o.transform;
			if (camera != null) {
				var p = camera.WorldToScreenPoint (t.position);
				s.Append (string.Format (CultureInfo.InvariantCulture, " @ {0:0} {1:0}", p.x, p.y));
			}
			if (t.localScale.x != 1 || t.localScale.y != 1)
				s.Append (" scale " + t.localScale);
			if (t.rotation.eulerAngles.sqrMagnitude > 0)
				s.Append (" rotation " + t.rotation.eulerAngles);
			Add (s, o.GetComponent<TextMesh> (), m => " text \"" + m.text + "\" " + m.color);
			Add (s, o.GetComponent<Text> (), m => " text \"" + (m.text.Length > 40 ? m.text.Substring (0, 40) + "..." : m.text) + "\" " + m.color);
			Add (s, o.GetComponent<Renderer> (), r => (r.enabled ? "" : " disabled") +
				(r.sharedMaterial?.mainTexture != null ? " texture " + r.sharedMaterial.mainTexture.name + " offset " + r.sharedMaterial.mainTextureOffset : ""));
			Add (s, o.GetComponent<Button> (), b => b.interactable ? " interactable" : " not interactable");
			Add (s, o.GetComponent<Toggle> (), x => " isOn " + x.isOn);
			Add (s, o.GetComponent<Slider> (), x => " value " + x.value.ToString (CultureInfo.InvariantCulture));
			Add (s, o.GetComponent<Canvas> (), x => x.enabled ? " enabled" : " disabled");
			Add (s, o.GetComponent<Animator> (), a => string.Concat (a.bools.Select (b => " " + b.Key + "=" + b.Value)));
			Add (s, o.GetComponent<Tile_Script> (), x => " cell " + x.currentPosition + " correct " + x.correctPosition);
			Add (s, o.GetComponent<AudioSource> (), x => x.isPlaying ? " playing" : "");
			Console.WriteLine (s);
		}
		// mixer is the one made in MakeGM; a name that GetFloat does not find prints nothing.
		foreach (var name in new[] { "MusicVol", "SoundVol" })
			if (mixer.GetFloat (name, out float value))
				Console.WriteLine ("mixer " + name + " " + value.ToString (CultureInfo.InvariantCulture));
		foreach (var drawn in GUI.drawn)
			Console.WriteLine ("gui " + drawn);
	}

	/// <summary>
	/// Appends the part's text only when the object has that component, so each line shows just the
	/// parts present.
	/// </summary>
	static void Add<T> (StringBuilder s, T part, Func<T, string> text) where T : Component
	{
		if (part != null)
			s.Append (text (part));
	}
}
