/*
 * Covers start-up: the splash timing, the consent screen with its localized label and Agree gate,
 * and how saved settings are read, applied to the mixer and music, saved again and clamped.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void Splash_fades_after_its_delay_then_opens_consent_or_the_menu_once_agreed ()
	{
		Start ("Splash");
		// FadeOut must still be off at 2.7 s and on by 2.9 s.
		Run ("wait 2.7");
		Assert.False (Part<Animator> ("Splash").GetBool ("FadeOut"));
		Run ("wait 0.2");
		Assert.True (Part<Animator> ("Splash").GetBool ("FadeOut"));
		Run ("wait 1");
		Assert.NotNull (GameObject.Find ("GDPR"));

		Start ("Splash", "GDPR_DONE=1");
		Run ("wait 4");
		Assert.NotNull (GameObject.Find ("MenuScript"));
	}

	[Fact]
	public void Consent_Next_works_only_while_Agree_is_on_and_stores_the_consent ()
	{
		// LANG selects the Russian label; the finally block clears it so the later starts use
		// English.
		Environment.SetEnvironmentVariable ("LANG", "ru_RU.UTF-8");
		try {
			Start ("GDPR");
			Assert.Equal ("Я согласен", Part<Text> ("AgreeText").text);
		} finally {
			Environment.SetEnvironmentVariable ("LANG", null);
		}
		Start ("GDPR");
		Assert.Equal ("I Agree", Part<Text> ("AgreeText").text);
		// Next is ignored while Agree is off, and two toggles bring Agree back to off.
		Run ("click Next", "toggle Agree", "toggle Agree", "click Next", "wait 2");
		Assert.NotNull (GameObject.Find ("GDPR"));
		Assert.Null (Pref ("GDPR_DONE"));

		Run ("toggle Agree", "click Next", "wait 0.9");
		Assert.True (Part<Animator> ("GDPR").GetBool ("FadeOut"));
		Run ("wait 0.2");
		Assert.Equal ("1", Pref ("GDPR_DONE"));
		Assert.NotNull (GameObject.Find ("MenuScript"));

		// Starts the splash without passing any prefs; reaching the menu shows the stored consent
		// carried over.
		Program.Start ("Splash");
		Run ("wait 4");
		Assert.NotNull (GameObject.Find ("MenuScript"));
	}

	[Fact]
	public void Settings_are_read_at_start_applied_to_music_and_mixer_and_saved ()
	{
		Start ("Menu", "PlayMusic=0", "MusicVolume=-12", "SoundVolume=-7", "PuzzleSize=5", "Time15th_2=40");
		// PlayMusic=0 forces the music group to -80 whatever MusicVolume holds, while the saved
		// -12 is kept and written back by SaveOptions.
		Assert.True (GM.MainMixer.GetFloat ("MusicVol", out float music) && music == -80);
		Assert.True (GM.MainMixer.GetFloat ("SoundVol", out float sound) && sound == -7);
		Assert.False (GM.GetComponent<AudioSource> ().isPlaying);
		Assert.True (Social.localUser.authenticated);
		Assert.Equal (5, GM.PuzzleSize);
		GM.SaveOptions ();
		Assert.Equal ("-12", Pref ("MusicVolume"));
		Assert.Equal ("40", Pref ("Time15th_2"));

		Start ("Menu", "MusicVolume=-12");
		// With music left on, the saved -12 is applied and the source plays.
		Assert.True (GM.MainMixer.GetFloat ("MusicVol", out music) && music == -12);
		Assert.True (GM.GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void Stale_saved_texture_indices_are_clamped_into_their_lists ()
	{
		Start ("Menu", "UsedTexture_Tile=9", "UsedTexture_Foto=5", "UsedTextureTable=3", "UsedTextureBoard=4");
		// Out-of-range tile and photo indices drop to their last entries (9 to 3, 5 to 4), whereas
		// table and board indices fall back to 0.
		Assert.Equal (new[] { 3, 4 }, GM.UsedTexture);
		Assert.Equal (0, GM.UsedTextureTabel);
		Assert.Equal (0, GM.UsedTextureBoard);
		Assert.Equal ("table0", Texture ("Table"));
	}
}
