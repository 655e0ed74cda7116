/*
 * Taps the menu's tiles and checks what each one changes on screen and in the saved prefs: the
 * mode tiles, the photo switch and its arrows, the photo and tile textures, and the Play, Credits
 * and Escape routes.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void A_mode_tile_sets_and_saves_the_mode_and_eases_to_active_while_the_old_one_eases_back ()
	{
		Start ("Menu", "GameMode=2");
		// The active mode tile sits at scale 0.85 and the others at 0.7.
		Assert.Equal (0.85f, GameObject.Find ("Tile_Mode_Sw").transform.localScale.x);
		Tap ("Tile_Mode_Jm");
		Assert.Equal (1, GM.GameMode);
		Assert.Equal ("1", Pref ("GameMode"));
		Run ("wait 0.1");
		// A tenth of a second in, the new tile is between the two scales; by 0.2 seconds it has
		// reached 0.85.
		Assert.InRange (GameObject.Find ("Tile_Mode_Jm").transform.localScale.x, 0.71f, 0.84f);
		Run ("wait 0.1");
		Assert.Equal (0.85f, GameObject.Find ("Tile_Mode_Jm").transform.localScale.x);
		Assert.Equal (new Color (1, 1, 1), Part<TextMesh> ("Jump").color);
		Assert.Equal (0.7f, GameObject.Find ("Tile_Mode_Sw").transform.localScale.x);
		Assert.Equal (new Color (0.5f, 0.5f, 0.5f), Part<TextMesh> ("Swap").color);
	}

	[Fact]
	public void Foto_flips_photo_mode_and_the_arrows_except_in_the_swap_modes ()
	{
		Start ("Menu", "Foto=0");
		Tap ("Foto");
		Assert.Equal ("Photo: Yes", Part<TextMesh> ("FotoText").text);
		Assert.True (Part<Renderer> ("ArrowLeft").enabled && Part<Renderer> ("ArrowRight").enabled);
		Assert.Equal ("1", Pref ("Foto"));
		Tap ("Foto");
		Assert.Equal ("Photo: No", Part<TextMesh> ("FotoText").text);
		Assert.False (Part<Renderer> ("ArrowLeft").enabled || Part<Renderer> ("ArrowRight").enabled);
		Assert.Equal ("0", Pref ("Foto"));

		// In Tile_Mode_Ssw's mode, Foto still flips, but its text is greyed.
		Tap ("Tile_Mode_Ssw");
		Tap ("Foto");
		Assert.Equal ("Photo: Yes", Part<TextMesh> ("FotoText").text);
		Assert.Equal (new Color (0.5f, 0.5f, 0.5f), Part<TextMesh> ("FotoText").color);
	}

	[Fact]
	public void The_arrows_step_the_photo_with_wrapping_and_show_it_on_the_preview_and_tile ()
	{
		Start ("Menu", "Foto=1");
		Tap ("ArrowLeft");
		// Stepping wraps at the ends: one step left and then two right end on photo 1.
		Assert.Equal ("4", Pref ("UsedTexture_Foto"));
		Assert.Equal ("photo4", Texture ("Preview"));
		Assert.Equal ("photo4", Texture ("OpMenu"));
		Tap ("ArrowRight");
		Tap ("ArrowRight");
		Assert.Equal ("1", Pref ("UsedTexture_Foto"));
		Assert.Equal ("photo1", Texture ("Preview"));
		Assert.Equal ("photo1", Texture ("OpMenu"));

		// With photos off, the menu tile shows the saved tile texture instead.
		Start ("Menu", "Foto=0", "UsedTexture_Tile=2");
		Assert.Equal ("tile2", Texture ("OpMenu"));
	}

	[Fact]
	public void Play_opens_the_mode_s_puzzle_Escape_the_exit_and_Credits_nothing ()
	{
		Start ("Menu", "GameMode=1", "UsedTextureTable=2");
		Assert.Equal ("table2", Texture ("Table"));
		// Credits leaves the menu in place even after a second.
		Tap ("Credits");
		Run ("wait 1");
		Assert.NotNull (GameObject.Find ("MenuScript"));
		Tap ("Play");
		Assert.NotNull (Part<Puzzle_Script> ("Puzzle"));
		Assert.Contains ("banner SmartBanner Bottom destroyed", Printed);

		// Mode 1 gives Puzzle_Script and mode 3 gives Puzzle_Sw_Script on the same Puzzle object.
		Start ("Menu", "GameMode=3");
		Tap ("Play");
		Assert.NotNull (Part<Puzzle_Sw_Script> ("Puzzle"));

		Start ("Menu");
		Run ("key Escape");
		Assert.NotNull (Part<ExitScript> ("Exit"));
	}
}
