/*
 * Plays a 3x3 slide puzzle, opens the pause menu and checks that it freezes the timer, edits mixer
 * volumes and the board texture, resumes, and then quits back to the menu. The quit is expected to
 * add this session's moves and seconds to the mode-0 totals.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PauseTests : GameTest
{
	[Fact]
	public void Pause_menu_stops_the_timer_sets_volumes_and_board_and_quitting_adds_to_the_totals ()
	{
		Start ("15Th_", "PuzzleSize=3", "MusicVolume=-10", "SoundVolume=-4");
		WaitForShuffle ();
		var e = EmptyCell ();
		// Taps the neighbour in the empty cell's row (x 1 when the empty cell is at x 0, otherwise
		// x-1), so exactly one move is made before pausing.
		TapCell (e.x == 0 ? 1 : e.x - 1, e.y);
		Run ("wait 1.5", "key Escape");
		Assert.True (Part<Canvas> ("MenuQuit").enabled);
		Assert.Equal (-10, Part<Slider> ("MusicVol").value);
		Assert.Equal (-4, Part<Slider> ("SoundVol").value);
		string time = Part<TextMesh> ("Timer").text;
		Run ("wait 2");
		Assert.Equal (time, Part<TextMesh> ("Timer").text);

		Run ("slide MusicVol -30", "slide SoundVol -20");
		Assert.True (GM.MainMixer.GetFloat ("MusicVol", out float music) && music == -30);
		Assert.True (GM.MainMixer.GetFloat ("SoundVol", out float sound) && sound == -20);
		Assert.Equal ("-30", Pref ("MusicVolume"));
		Run ("click BoardLeft");
		// Starting from board 0, Left wraps to index 3 and Right then wraps back to 0.
		Assert.Equal ("3", Pref ("UsedTextureBoard"));
		Assert.Equal ("tile3", Texture ("Box"));
		Run ("click BoardRight");
		Assert.Equal ("tile0", Texture ("Box"));

		Run ("click Resume", "wait 0.6");
		Assert.False (Part<Canvas> ("MenuQuit").enabled);
		Run ("wait 2");
		Assert.NotEqual (time, Part<TextMesh> ("Timer").text);

		Tap ("Menu");
		Assert.True (Part<Canvas> ("MenuQuit").enabled);
		// Escape with the menu open quits the game; the totals must already be stored before the
		// fade-out finishes.
		Run ("key Escape");
		Assert.Equal ("1", Pref ("TotalMoves_0"));
		Assert.Equal ("3", Pref ("TotalTimes_0"));
		Run ("wait 0.6");
		Assert.True (Part<Animator> ("Puzzle").GetBool ("FadeOut"));
		Run ("wait 1");
		Assert.NotNull (GameObject.Find ("MenuScript"));
	}
}
