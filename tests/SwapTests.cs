/*
 * Runs the long and short swap modes on 3x3 boards. The tests cover the tap-to-start screen,
 * selecting and swapping tiles, the hint photo, the short mode's refusal of distant partners, and
 * per-photo records. In the assertions the first index of the record arrays is 0 and the second is
 * the photo index.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SwapTests : GameTest
{
	[Fact]
	public void Long_swap_puzzle_waits_for_a_tap_swaps_any_pair_shows_a_hint_and_keeps_records_per_photo ()
	{
		Start ("Switch", "PuzzleSize=3", "GameMode=2", "UsedTexture_Foto=3");
		Run ("wait 1");
		Assert.True (Drawn ("label \"Tap Screen\""));
		// Before the screen is tapped no shuffle has happened, so every tile sits in its correct
		// cell.
		Assert.All (Tiles (), t => Assert.Equal (t.correctPosition, t.currentPosition));
		Run ("tap 540 960");
		WaitForShuffle ();
		Assert.Contains (Tiles (), t => t.currentPosition != t.correctPosition);

		var first = Tiles ().First (t => t.currentPosition == new Vector2 (0, 0));
		TapCell (0, 0);
		// Selecting a tile lifts it to z -0.3; tapping it again drops it back and clears the
		// selection.
		Assert.Equal (-0.3f, first.transform.position.z, 3);
		TapCell (0, 0);
		Assert.Equal (0, first.transform.position.z);
		// The Menu key toggles the full-photo hint on and off.
		Run ("key Menu");
		Assert.True (Drawn ("texture photo3"));
		Run ("key Menu");
		Assert.False (Drawn ("texture photo3"));

		SolveSwaps (false);
		WaitFor (() => Drawn ("\"Main Menu\""));
		Assert.True (Drawn ("\"Play Again\"") && Drawn ("\"Next Photo\""));
		Run ("wait 0.02");
		// Records for photo 3 are stored at [0,3]; a solve counts between 1 and 8 swaps.
		Assert.InRange (GM.TurnsPuzzle [0, 3], 1, 8);
		Assert.Equal (GM.TurnsPuzzle [0, 3].ToString ("000"), Part<TextMesh> ("Moves").text);
		Assert.Equal ($"00:{GM.TimePuzzle [0, 3]:00}", Part<TextMesh> ("Timer").text);
		Assert.Equal (new Color (0.5f, 0.5f, 0.5f), Part<TextMesh> ("Timer").color);
		Assert.Contains ($"[games] score YOUR_LEADERBOARD_ID_MODE2_SIZE3_MOVES {GM.TurnsPuzzle [0, 3]}", Printed);

		// Next Photo moves from photo 3 to photo 4, reloads the tiles with it and saves the record
		// as TurnsPuzzle_0_3.
		Run ("gui Next Photo", "wait 0.1");
		Assert.Equal ("4", Pref ("UsedTexture_Foto"));
		Assert.Equal ("photo4", Tiles () [0].GetComponent<MeshRenderer> ().sharedMaterial.mainTexture.name);
		Assert.Equal (GM.TurnsPuzzle [0, 3].ToString (), Pref ("TurnsPuzzle_0_3"));
	}

	[Fact]
	public void Short_swap_puzzle_refuses_a_partner_more_than_one_cell_away ()
	{
		Start ("Switch", "PuzzleSize=3", "GameMode=3");
		Run ("tap 540 960");
		WaitForShuffle ();
		var board = Tiles ().Select (t => t.currentPosition).ToList ();
		TapCell (0, 0);
		// Cell (2,1) is two columns away from (0,0), so no swap happens and no move is counted.
		TapCell (2, 1);
		Run ("wait 0.3");
		Assert.Equal (board, Tiles ().Select (t => t.currentPosition));
		Assert.Equal ("000", Part<TextMesh> ("Moves").text);
		// Taps (0,0) again to release the selection before the hint is used.
		TapCell (0, 0);
		Tap ("Hint");
		Assert.True (Drawn ("texture photo0"));
		Tap ("Hint");

		SolveSwaps (true);
		WaitFor (() => Drawn ("\"Main Menu\""));
		Run ("wait 0.02");
		Assert.Equal (GM.TurnsPuzzleSh [0, 0].ToString ("000"), Part<TextMesh> ("Moves").text);
		// Short-mode results go to TurnsPuzzleSh, leaving the long-mode entry for photo 0 at 0.
		Assert.Equal (0, GM.TurnsPuzzle [0, 0]);
		Assert.Contains ("[games] score YOUR_LEADERBOARD_ID_MODE3_SIZE3_MOVES", Printed);
	}
}
