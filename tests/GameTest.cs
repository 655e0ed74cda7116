// Each test starts the example in a fresh world with its own PlayerPrefs file, sends it the
// commands a user would type, and reads what the game printed and shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();
	readonly string prefsFile = Path.GetTempFileName ();

	protected GameTest ()
	{
		Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", prefsFile);
		Console.SetOut (output);
		UnityEngine.Random.InitState (7);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
		File.Delete (prefsFile);
		Assert.DoesNotContain ("Exception", Printed);
	}

	protected string Printed => output.ToString ();
	protected static GM_Script GM => GM_Script.instance;

	// Starts the scene; saved settings given here replace the PlayerPrefs file first.
	protected void Start (string scene, params string[] prefs)
	{
		if (prefs.Length > 0)
			File.WriteAllLines (prefsFile, prefs);
		Program.Start (scene);
	}

	protected void Run (params string[] commands)
	{
		foreach (var c in commands)
			Program.Command (c);
	}

	protected void WaitFor (Func<bool> done)
	{
		for (int i = 0; i < 2000 && !done (); i++)
			Run ("wait 0.02");
		Assert.True (done ());
	}

	// The shuffle is over when the moves counter reads 000.
	protected void WaitForShuffle () => WaitFor (() => GameObject.Find ("Moves")?.GetComponent<TextMesh> ().text == "000");

	protected string Pref (string key) =>
		File.ReadAllLines (prefsFile).FirstOrDefault (l => l.StartsWith (key + "="))?.Substring (key.Length + 1);

	protected static T Part<T> (string name) => GameObject.Find (name).GetComponent<T> ();
	protected static bool Drawn (string text) => GUI.drawn.Any (d => d.Contains (text));
	protected static string Texture (string name) => Part<MeshRenderer> (name).sharedMaterial.mainTexture.name;

	protected void Tap (string name)
	{
		var p = Camera.main.WorldToScreenPoint (GameObject.Find (name).transform.position);
		Run ($"tap {p.x} {p.y}");
	}

	// The 3x3 board: one world unit, 300 pixels, a cell, centred on the screen.
	protected void TapCell (float x, float y) => Run ($"tap {540 + 300 * (x - 1)} {960 + 300 * (y - 1)}");

	protected static List<Tile_Script> Tiles () =>
		Engine.Objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<Tile_Script> ()).Where (t => t != null).ToList ();

	protected static Vector2 EmptyCell () =>
		Enumerable.Range (0, 9).Select (i => new Vector2 (i % 3, i / 3)).First (c => Tiles ().All (t => t.currentPosition != c));

	// After the shuffle, the empty cell of the sliding board and the tiles one and two cells from
	// it in a line; an empty centre is first moved to the side.
	protected (Vector2 empty, Tile_Script next, Tile_Script far) Line ()
	{
		WaitForShuffle ();
		if (EmptyCell () == new Vector2 (1, 1)) {
			TapCell (0, 1);
			Run ("wait 0.2");
		}
		var e = EmptyCell ();
		var far = e.x != 1 ? new Vector2 (2 - e.x, e.y) : new Vector2 (e.x, 2 - e.y);
		var next = new Vector2 ((e.x + far.x) / 2, (e.y + far.y) / 2);
		return (e, Tiles ().First (t => t.currentPosition == next), Tiles ().First (t => t.currentPosition == far));
	}

	// Solves the sliding board by the shortest list of taps, found breadth first: single-cell
	// slides, or in jump mode a jump from anywhere in the empty cell's row or column. A board is a
	// string of cells (index y*3+x) holding each tile's own cell, '-' the empty one.
	protected void SolveSlides (bool jumps)
	{
		var start = Enumerable.Repeat ('-', 9).ToArray ();
		foreach (var t in Tiles ())
			start [(int)(t.currentPosition.y * 3 + t.currentPosition.x)] = (char)('0' + t.correctPosition.y * 3 + t.correctPosition.x);
		string goal = "01-345678";
		var from = new Dictionary<string, (string board, int tap)> { [new string (start)] = (null, -1) };
		var queue = new Queue<string> (from.Keys);
		while (!from.ContainsKey (goal)) {
			string board = queue.Dequeue ();
			int e = board.IndexOf ('-');
			foreach (int c in Enumerable.Range (0, 9).Where (c => (c / 3 == e / 3) != (c % 3 == e % 3) && (jumps || Math.Abs (c - e) % 2 == 1))) {
				var next = board.ToCharArray ();
				next [e] = next [c];
				next [c] = '-';
				if (from.TryAdd (new string (next), (board, c)))
					queue.Enqueue (new string (next));
			}
		}
		var taps = new List<int> ();
		for (string b = goal; from [b].board != null; b = from [b].board)
			taps.Insert (0, from [b].tap);
		foreach (int c in taps) {
			TapCell (c % 3, c / 3);
			Run ("wait 0.2");
		}
	}

	// Swaps each cell's own tile into it in reading order; a short swap moves it one cell on each
	// axis at most, and never through a cell already done.
	protected void SolveSwaps (bool shortSwaps)
	{
		for (int y = 2; y >= 0; y--)
			for (int x = 0; x < 3; x++) {
				var target = new Vector2 (x, y);
				var tile = Tiles ().First (t => t.correctPosition == target);
				while (tile.currentPosition != target) {
					var c = tile.currentPosition;
					var next = target;
					if (shortSwaps)
						next = new Vector2 (c.x + Math.Sign (x - c.x), y - c.y == 1 && Math.Abs (x - c.x) > 1 ? c.y : c.y + Math.Sign (y - c.y));
					TapCell (c.x, c.y);
					TapCell (next.x, next.y);
					Run ("wait 0.3");
				}
			}
	}
}
