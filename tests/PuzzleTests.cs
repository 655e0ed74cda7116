/*
 * Drives the classic and jump slide modes on a 3x3 board through cutting, shuffling, tapping and
 * solving. The checks cover each tile's texture slice, the record values and colours, the printed
 * score line and which photo index is saved afterwards. Line and SolveSlides come from GameTest;
 * the flag passed to SolveSlides selects jump play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : GameTest
{
	[Fact]
	public void Classic_puzzle_is_cut_shuffled_solved_by_taps_and_keeps_its_records ()
	{
		Start ("15Th_", "PuzzleSize=3", "Foto=1", "UsedTexture_Foto=1");
		WaitForShuffle ();
		Assert.Equal ("00:00", Part<TextMesh> ("Timer").text);
		var tiles = Tiles ();
		// Nine cells minus the empty one leave 8 tiles.
		Assert.Equal (8, tiles.Count);
		Assert.Contains (tiles, t => t.currentPosition != t.correctPosition);
		foreach (var t in tiles) {
			var m = t.GetComponent<MeshRenderer> ().sharedMaterial;
			Assert.Equal ("photo1", m.mainTexture.name);
			// Each tile samples its own third of the photo: a tile whose correct cell is (2,1)
			// gets offset (0.667, 0.333).
			Assert.Equal (new Vector2 (t.correctPosition.x / 3, t.correctPosition.y / 3), m.mainTextureOffset);
			Assert.Equal ("digits3", m.GetTexture ("_DigitTex").name);
		}

		SolveSlides (false);
		WaitFor (() => Drawn ("\"Main Menu\""));
		Assert.True (Drawn ("\"Play Again\"") && Drawn ("\"Next Photo\"") && Drawn ("texture photo1"));
		Run ("wait 0.02");
		int moves = GM.Turns15th [0];
		Assert.Equal (moves.ToString ("000"), Part<TextMesh> ("Moves").text);
		Assert.Equal ($"00:{GM.Time15th [0]:00}", Part<TextMesh> ("Timer").text);
		// Grey marks a new record; no record was preset here, so the first solve sets one.
		Assert.Equal (new Color (0.5f, 0.5f, 0.5f), Part<TextMesh> ("Moves").color);
		Assert.Contains ($"[games] score YOUR_LEADERBOARD_ID_MODE0_SIZE3_MOVES {moves}", Printed);

		Run ("gui Main Menu", "wait 1.1");
		Assert.NotNull (GameObject.Find ("MenuScript"));
		// Leaving a solved game through Main Menu advances the photo index from 1 to 2.
		Assert.Equal ("2", Pref ("UsedTexture_Foto"));
		Assert.Equal (moves.ToString (), Pref ("Turns15th_0"));
	}

	[Fact]
	public void A_tap_slides_the_whole_line_to_the_empty_cell_as_one_move_and_other_taps_do_nothing ()
	{
		Start ("15Th_", "PuzzleSize=3");
		// Line yields the empty cell plus two tiles lined up with it, next adjacent and far behind
		// it.
		var (empty, next, far) = Line ();
		var cells = (next: next.currentPosition, far: far.currentPosition);
		string moves = Part<TextMesh> ("Moves").text;
		TapCell (cells.far.x, cells.far.y);
		Run ("wait 0.2");
		Assert.Equal (cells.next, far.currentPosition);
		Assert.Equal (empty, next.currentPosition);
		// Both tiles shift, yet the counter rises by one, e.g. "004" to "005".
		Assert.Equal ((int.Parse (moves) + 1).ToString ("000"), Part<TextMesh> ("Moves").text);

		// Each coordinate is chosen to differ from the far tile's (1 becomes 0; 0 or 2 become 1),
		// so the tapped cell shares neither row nor column with it.
		var diagonal = new Vector2 (cells.far.x == 1 ? 0 : 1, cells.far.y == 1 ? 0 : 1);
		var board = Tiles ().Select (t => t.currentPosition).ToList ();
		TapCell (diagonal.x, diagonal.y);
		Run ("wait 0.2");
		Assert.Equal (board, Tiles ().Select (t => t.currentPosition));
	}

	[Fact]
	public void Jump_puzzle_moves_only_the_tapped_tile_lifting_it_over_others_and_keeps_lower_records ()
	{
		Start ("15Th_", "PuzzleSize=3", "GameMode=1", "Foto=0", "Time15thJump_0=1", "Turns15thJump_0=500");
		var (empty, next, far) = Line ();
		var cells = (next: next.currentPosition, far: far.currentPosition);
		TapCell (cells.far.x, cells.far.y);
		// The jumping tile is lifted toward the camera (negative z) during the move and lands back
		// at z 0.
		Assert.True (far.transform.position.z < 0);
		Run ("wait 0.2");
		Assert.Equal (empty, far.currentPosition);
		Assert.Equal (cells.next, next.currentPosition);
		Assert.Equal (0, far.transform.position.z);

		SolveSlides (true);
		WaitFor (() => Drawn ("\"Main Menu\""));
		Assert.False (Drawn ("\"Next Photo\""));
		Run ("wait 0.02");
		// The preset time of 1 second cannot be beaten, so it stays and the timer remains white;
		// the preset 500 moves is beaten, so moves turn grey.
		Assert.Equal (1, GM.Time15thJump [0]);
		Assert.InRange (GM.Turns15thJump [0], 1, 499);
		Assert.Equal (new Color (1, 1, 1), Part<TextMesh> ("Timer").color);
		Assert.Equal (new Color (0.5f, 0.5f, 0.5f), Part<TextMesh> ("Moves").color);
		Assert.Contains ("[games] score YOUR_LEADERBOARD_ID_MODE1_SIZE3_MOVES", Printed);

		var puzzle = Part<Puzzle_Script> ("Puzzle");
		// Play Again rebuilds the puzzle object and leaves the photo index at 0.
		Run ("gui Play Again", "wait 0.1");
		Assert.NotSame (puzzle, Part<Puzzle_Script> ("Puzzle"));
		Assert.Equal ("0", Pref ("UsedTexture_Foto"));
	}
}
