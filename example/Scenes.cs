// The host's part: the persistent GM object with blank placeholder art, and a builder for each
// scene that makes the objects its scripts look up or are given, sets their fields (private
// [SerializeField] ones too) and wires the UI to the scripts, as the scenes would.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Program
{
	/// <summary>
	/// The colours handed to the scripts for their active and inactive states.
	/// </summary>
	static readonly Color White = new Color (1, 1, 1), Grey = new Color (0.5f, 0.5f, 0.5f);
	/// <summary>
	/// Made in MakeGM and shared: the GM script, each puzzle scene and Show all get this same
	/// mixer.
	/// </summary>
	static AudioMixer mixer;

	static void MakeGM ()
	{
		var gm = Make ("GM");
		gm.AddComponent<AudioSource> ().clip = new AudioClip { name = "music" };
		var s = gm.AddComponent<GM_Script> ();
		s.MainMixer = mixer = new AudioMixer { name = "MainMixer" };
		// Each array holds blank textures named by index, so this gives tile0 to tile3.
		s.texturesTile = Textures ("tile", 4);
		s.texturesFoto = Textures ("photo", 5);
		s.texturesTable = Textures ("table", 3);
		// The third argument shifts the first index: digits3, digits4, digits5 and digits6.
		s.texturesDigits = Textures ("digits", 4, 3);
		s.normalMaps3x3 = Textures ("normal3x3_", 4);
		s.normalMaps4x4 = Textures ("normal4x4_", 4);
		s.normalMaps5x5 = Textures ("normal5x5_", 4);
		s.normalMaps6x6 = Textures ("normal6x6_", 4);
		s.tile_Smooth = TileTemplate ("Tile_Smooth");
		s.tile_Square = TileTemplate ("Tile_Square");
		s.tile_Flat = TileTemplate ("Tile_Flat");
		s.SoundsShuffle = Clips ("shuffle");
		s.SoundsDown = Clips ("down");
		s.SoundsSwitch = Clips ("switch");
	}

	static Texture[] Textures (string name, int count, int first = 0) =>
		Enumerable.Range (first, count).Select (i => new Texture { name = name + i }).ToArray ();

	/// <summary>
	/// Always two clips, such as shuffle0 and shuffle1.
	/// </summary>
	static AudioClip[] Clips (string name) => new[] { new AudioClip { name = name + "0" }, new AudioClip { name = name + "1" } };

	// A prefab: an inactive template kept across scenes.
	static GameObject TileTemplate (string name)
	{
		var t = Make (name);
		t.tag = "Tile";
		Renderer (t);
		t.AddComponent<BoxCollider> ();
		t.AddComponent<AudioSource> ();
		t.AddComponent<Tile_Script> ();
		// While the object is inactive the engine calls none of its scripts' methods, so
		// Tile_Script never runs on the template itself.
		t.SetActive (false);
		UnityEngine.Object.DontDestroyOnLoad (t);
		return t;
	}

	static void RegisterScenes ()
	{
		// The names given here are the ones the scripts pass to SceneManager.LoadScene, such as
		// Exit from MenuScript.
		SceneManager.Register ("Splash", () => {
			var s = Make ("Splash").AddComponent<SplashScript> ();
			s.FadeContoler = s.gameObject.AddComponent<Animator> ();
			s.clip = Clip (1f);
		});

		SceneManager.Register ("GDPR", () => {
			var g = Make ("GDPR").AddComponent<GDPR> ();
			g.FadeContoler = g.gameObject.AddComponent<Animator> ();
			g.clip = Clip (1f);
			var agree = Make ("Agree").AddComponent<Toggle> ();
			// Private fields are set by name; a name the script lacks makes Set fail, so each
			// string must match a field of GDPR exactly.
			Set (g, "_agree", agree);
			Set (g, "_agreeTxt", Make ("AgreeText", 0, 0, agree.transform).AddComponent<Text> ());
			var next = UIButton ("Next", g.OnClickNext, null);
			Set (g, "_next", next);
			// Finds the label child that UIButton made under the button.
			Set (g, "_nextTxt", next.GetComponentInChildren<Text> ());
			Set (g, "_title", Make ("Title").AddComponent<Text> ());
			Set (g, "_terms", Make ("Terms").AddComponent<Text> ());
		});

		SceneManager.Register ("Menu", () => {
			MainCamera ();
			// z 5 puts the table behind the objects at z 0, as seen from the camera at z -10.
			var table = Make ("Table", 0, 0, null, 5);
			Renderer (table);
			Make ("TableTexture", 0, 0, table.transform).AddComponent<TabelScript> ();
			var preview = Make ("Preview", 0, 0.2f);
			Renderer (preview);
			preview.AddComponent<FotoPreview> ();
			var opMenu = Make ("OpMenu", 0, -1.3f);
			Renderer (opMenu);
			opMenu.AddComponent<OpMenuMove> ();
			string[] modes = { "Tile_Mode_Cl", "Tile_Mode_Jm", "Tile_Mode_Sw", "Tile_Mode_Ssw" };
			string[] labels = { "Classic", "Jump", "Swap", "Short Swap" };
			for (int i = 0; i < 4; i++) {
				// Four mode buttons 0.9 apart, at x -1.35, -0.45, 0.45 and 1.35; each is 0.8 wide,
				// which leaves 0.1 between them.
				var b = Box (modes [i], -1.35f + 0.9f * i, 2.6f, 0.8f, 0.8f).AddComponent<ButtonGM> ();
				b.Preview = preview;
				b.active = White;
				b.inactive = Grey;
				b.activeScale = new Vector3 (0.85f, 0.85f, 1);
				b.inactiveScale = new Vector3 (0.7f, 0.7f, 1);
				// Each label is a child placed at its button's x.
				Make (labels [i], b.transform.position.x, 2.6f, b.transform).AddComponent<TextMesh> ().text = labels [i];
			}
			var foto = Box ("Foto", 0, 1.7f, 2f, 0.5f).AddComponent<ButtonFoto> ();
			foto.Active = White;
			foto.InActive = Grey;
			Make ("FotoText", 0, 1.7f, foto.transform).AddComponent<TextMesh> ();
			var left = Box ("ArrowLeft", -1.4f, 0.2f, 0.5f, 0.8f);
			Renderer (left);
			left.AddComponent<ArrowLeft> ().Preview = preview;
			var right = Box ("ArrowRight", 1.4f, 0.2f, 0.5f, 0.8f);
			Renderer (right);
			right.AddComponent<ArrowRight> ().Preview = preview;
			// Play gets only a collider: MenuScript tells it apart by the hit collider's name and
			// loads the chosen game itself.
			Box ("Play", 0, -2.2f, 1.6f, 0.5f);
			Box ("Achievements", -1.2f, -2.9f, 1.1f, 0.5f).AddComponent<ButtonAchievements> ();
			Box ("LeaderBoards", 0, -2.9f, 1.1f, 0.5f).AddComponent<ButtonLeaderBoards> ();
			Box ("Credits", 1.2f, -2.9f, 1.1f, 0.5f).AddComponent<ButtonCredits> ();
			// A small banner here; the big one is only on Exit.
			var ads = AdMob (false);
			ads.isInterstitialAuto = true;
			Make ("MenuScript").AddComponent<MenuScript> ().AdMob = ads;
		});

		// The scene names must be the ones MenuScript loads: 15Th_ for modes 0 and 1, Switch for
		// modes 2 and 3.
		Puzzle<Puzzle_Script> ("15Th_", "tileMateril");
		Puzzle<Puzzle_Sw_Script> ("Switch", "tileSwitchMat");

		SceneManager.Register ("Exit", () => {
			var e = Make ("Exit").AddComponent<ExitScript> ();
			e.FadeContoler = e.gameObject.AddComponent<Animator> ();
			e.clip = Clip (1f);
			e.Version = Make ("Version").AddComponent<Text> ();
			e.ActiveButton = White;
			e.InactiveButton = Grey;
			UIButton ("Yes", e.ClickYes, null);
			UIButton ("No", e.ClickNo, null);
			UIButton ("RateMe", e.ClickRateMe, null);
			UIButton ("ShowCredits", e.ClickCredits, null);
			e.NoAdsButtonTxt = UIButton ("NoAds", e.OnClickPurchase, null).GetComponentInChildren<Text> ();
			UIButton ("MoreGames", e.OnClickMoreGames, null);
			e.CreditsCanvas = Make ("Credits");
			e.CreditsCanvas.AddComponent<Canvas> ().enabled = false;
			e.CreditsContoler = e.CreditsCanvas.AddComponent<Animator> ();
			e.CreditsClip = Clip (0.5f);
			e.AdMob = AdMob (true);
			Make ("PM").AddComponent<PurchaseManager> ();
		});
	}

	// Both puzzles take the same scene, but for their tile material and the swap puzzle's "Hint".
	static void Puzzle<T> (string scene, string tileMaterial) where T : MonoBehaviour, new ()
	{
		// All fields are set by reflection on T, so both puzzle scripts must declare every field
		// named below.
		SceneManager.Register (scene, () => {
			MainCamera ();
			var p = Make ("Puzzle").AddComponent<T> ();
			var box = Make ("Box", 0, 0, null, 0.5f);
			// Scaled 3.2 on x and y; z 0.5 puts it behind the texts at z 0 and in front of the
			// table at z 5.
			box.transform.localScale = new Vector3 (3.2f, 3.2f, 1);
			Set (p, "box", Renderer (box));
			Set (p, tileMaterial, new Material { name = "TileMaterial" });
			// Each tuple is a field, its object's name and its x: the timer texts at -0.9 on the
			// left, the move counts at 0.9 on the right, all at y 2.2.
			foreach (var (field, name, x) in new[] { ("timer_txt", "Timer", -0.9f), ("timer_ref_txt", "TimerRef", -0.9f), ("turns_txt", "Moves", 0.9f), ("turns_ref_txt", "MovesRef", 0.9f) }) {
				var text = Make (name, x, 2.2f);
				text.AddComponent<TextMesh> ();
				Set (p, field, text);
			}
			var table = Make ("Table", 0, 0, null, 5);
			Renderer (table);
			Set (p, "Table", table);
			Set (p, "FadeContoler", p.gameObject.AddComponent<Animator> ());
			Set (p, "clipFade", Clip (1f));
			var menu = Make ("MenuQuit");
			menu.AddComponent<Canvas> ().enabled = false;
			Set (p, "MenuQuit", menu);
			Set (p, "MenuQuitContoler", menu.AddComponent<Animator> ());
			Set (p, "clip", Clip (0.5f));
			foreach (var (name, method) in new[] { ("MusicVol", "SetMusic"), ("SoundVol", "SetSound") }) {
				var slider = Make (name, 0, 0, menu.transform).AddComponent<Slider> ();
				// Binds the named method of p as a float listener, so T must have a method of that
				// name taking one float, or CreateDelegate throws.
				slider.onValueChanged.AddListener ((UnityAction<float>)Delegate.CreateDelegate (typeof (UnityAction<float>), p, method));
				Set (p, name, slider);
			}
			// SendMessage calls the method by name, private ones too; the foreach variable is new
			// on each pass, so each button keeps its own method name.
			foreach (var (name, method) in new[] { ("Resume", "ClickResume"), ("Quit", "ClickQuit"), ("BoardLeft", "ClickBoardTextureLeft"), ("BoardRight", "ClickBoardTextureRight") })
				UIButton (name, () => p.SendMessage (method), menu.transform);
			Set (p, "MainMixer", mixer);
			Set (p, "ActiveTxt", White);
			Set (p, "InActiveTxt", Grey);
			Set (p, "ActiveTxtRef", White);
			Set (p, "InActiveTxtRef", Grey);
			Box ("Menu", 1.2f, 2.9f, 1f, 0.5f);
			if (scene == "Switch")
				Box ("Hint", -1.2f, 2.9f, 1f, 0.5f);
			Set (p, "AdMob", AdMob (false));
		});
	}

	/// <summary>
	/// z comes last, so a caller that needs it also passes a parent, null for the scene root.
	/// </summary>
	static GameObject Make (string name, float x = 0, float y = 0, Transform parent = null, float z = 0)
	{
		var o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, z);
		o.transform.parent = parent;
		return o;
	}

	// A collider w by h world units.
	static GameObject Box (string name, float x, float y, float w, float h)
	{
		var o = Make (name, x, y);
		o.transform.localScale = new Vector3 (w, h, 1);
		o.AddComponent<BoxCollider> ();
		return o;
	}

	static MeshRenderer Renderer (GameObject o)
	{
		var r = o.AddComponent<MeshRenderer> ();
		r.material = new Material { name = o.name };
		return r;
	}

	static Button UIButton (string name, UnityAction onClick, Transform parent)
	{
		// A button named Yes gets a child YesText showing Yes; the click command finds the button
		// by that name.
		var b = Make (name, 0, 0, parent).AddComponent<Button> ();
		b.onClick.AddListener (onClick);
		Make (name + "Text", 0, 0, b.transform).AddComponent<Text> ().text = name;
		return b;
	}

	// 3.2 world units from the screen's centre to its top: 300 pixels a unit.
	static void MainCamera ()
	{
		var c = Make ("Main Camera", 0, 0, null, -10);
		// Camera.main finds the camera by this tag, and both MenuScript's raycast and Show go
		// through Camera.main.
		c.tag = "MainCamera";
		c.AddComponent<Camera> ().orthographicSize = 3.2f;
	}

	static AnimationClip Clip (float length) => new AnimationClip { length = length };

	static AdMobScript AdMob (bool big)
	{
		var a = Make ("AdMob").AddComponent<AdMobScript> ();
		a.IdBanner = "BANNER_ID";
		a.IdInterstitial = "INTERSTITIAL_ID";
		// isBigBanner is set only for the Exit scene's object.
		a.isBigBanner = big;
		return a;
	}

	/// <summary>
	/// Looks up an instance field, public or not, on the target's runtime type; private fields
	/// declared in a base class are not found, and a missing field leaves GetField null, so
	/// SetValue throws.
	/// </summary>
	static void Set (object target, string field, object value) =>
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
}
