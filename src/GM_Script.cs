/*
 * Keeps one persistent game-manager object. Awake loads every player setting and record from
 * PlayerPrefs into public fields, which menu scripts such as ArrowLeft and ButtonFoto change
 * through the static instance, and SaveOptions writes them back. Start applies the saved volumes
 * to the mixer, starts or stops the music source and signs in through Google Play Games. After a
 * puzzle is finished, UpdateLeaderBoards first calls UpdateAchievements, which adds to the
 * per-mode totals, saves and reports achievement progress. It then posts the game's moves and time
 * to the board for the current mode and size, and both network steps run only for an authenticated
 * user.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class GM_Script : MonoBehaviour
{
    /// <summary>
    /// Mixer whose exposed parameters MusicVol and SoundVol are set in Start from the stored
    /// decibel values.
    /// </summary>
    public AudioMixer MainMixer;

    /// <summary>
    /// Three entries, loaded with defaults 0, 1 and 2 and saved under the keys UsedModelTile_0 to
    /// UsedModelTile_2.
    /// </summary>
    public int[] UsedModelTile;
    /// <summary>
    /// Index 0 selects from texturesTile and index 1 from texturesFoto; the arrow buttons wrap
    /// index 1 through the photo list.
    /// </summary>
    public int[] UsedTexture;
    /// <summary>
    /// Entries 0 and 1 are saved, while entry 2 is set to 4 on every load and never written.
    /// </summary>
    public int[] DigitsBumpness;
    public int UsedTextureTabel;
    public int UsedTextureBoard;
    public AudioClip[] SoundsShuffle;
    public AudioClip[] SoundsDown;
    public AudioClip[] SoundsSwitch;
    public int PuzzleSize;
	/// <summary>
	/// Photo flag kept at 0 or 1 so that XOR with 1 in ButtonFoto flips it.
	/// </summary>
	public int Foto = 1;
	/// <summary>
	/// Game mode 0 to 3. It indexes the four-slot totals in UpdateAchievements and selects the
	/// achievement and board IDs, so a value outside that range throws there.
	/// </summary>
	public int GameMode = 0;
	public int UnlockedFotos;
	public int GameModeInMenu;

    public float[] ColorTile;
    public float[] ColorFoto;

    public int PlayMusic = 1;
	/// <summary>
	/// Volumes are mixer levels in decibels, and Start passes them to SetFloat unchanged.
	/// </summary>
	public float MusicVolume = -19f;
	public float SoundVolume = -3f;

	public float MusicVolumeDef = -19f;
	public float SoundVolumeDef = -3f;

	// Colors
	[HideInInspector]
	public float DefColorTileR = 0.1800f;
	[HideInInspector]
	public float DefColorTileG = 0.2100f;
	[HideInInspector]
	public float DefColorTileB = 0.8700f;
	[HideInInspector]
	public float DefColorTileA = 0.7800f;
	[HideInInspector]
	public float DefColorFotoR = 0.0744f;
	[HideInInspector]
	public float DefColorFotoG = 0.9200f;
	[HideInInspector]
	public float DefColorFotoB = 0.7900f;
	[HideInInspector]
	public float DefColorFotoA = 0.7800f;

	// Menu
	[HideInInspector]
	public bool IsColorMenu;
	[HideInInspector]
	public bool IsSoundMenu;
	[HideInInspector]
	public bool IsOptions;
	[HideInInspector]
	public bool IsSelectionGrid;

	// Achievements
	public int[] Time15th;
	public int[] Turns15th;
	public int[] Time15thJump;
	public int[] Turns15thJump;
	/// <summary>
	/// Indexed as [slot 0 to 3, photo index], with the second size taken from texturesFoto.Length
	/// at load. Each cell is stored under a key such as TimePuzzle_i_j, and the three arrays below
	/// follow the same scheme.
	/// </summary>
	public int[,] TimePuzzle;
	public int[,] TurnsPuzzle;
	public int[,] TimePuzzleSh;
	public int[,] TurnsPuzzleSh;
	/// <summary>
	/// Running totals per game mode: moves, and seconds of play. UpdateAchievements caps them at
	/// 10001 and 36001.
	/// </summary>
	private int[] TotalMoves;
	private int[] TotalTimes;

	// Model materials
	public Texture[] texturesTile;
	public Texture[] texturesFoto;

	// Model normal maps
	public Texture[] normalMaps3x3;
	public Texture[] normalMaps4x4;
	public Texture[] normalMaps5x5;
	public Texture[] normalMaps6x6;

	// Model fonts
	public Texture[] texturesDigits;

	// Model tables
	public Texture[] texturesTable;

	// Model tiles
	public GameObject tile_Smooth;
	public GameObject tile_Square;
	public GameObject tile_Flat;

	// Ads Effect
	public float InterstitialTimer = 10f;
	public bool InterstitialPrevShown = true;

	// IAP
	public int No_AdsIAPOwned;

	public static GM_Script instance = null;		//Static instance of GameManager which allows it to be accessed by any other script.

	void Awake ()
	{
		//Check if instance already exists
		if (instance == null)
			
			//if not, set instance to this
			instance = this;
		
		//If instance already exists and it's not this:
		else if (instance != this) {
			
			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of a GameManager.
			Destroy (gameObject);
			// Returning here stops the duplicate from loading prefs or marking itself persistent
			// while it is being destroyed.
			return;
		}


		Application.targetFrameRate = 60;


		UsedModelTile = new int[3];
		UsedModelTile [0] = PlayerPrefs.GetInt ("UsedModelTile_0", 0);
		UsedModelTile [1] = PlayerPrefs.GetInt ("UsedModelTile_1", 1);
		UsedModelTile [2] = PlayerPrefs.GetInt ("UsedModelTile_2", 2);

		DigitsBumpness = new int[3];
		DigitsBumpness [0] = PlayerPrefs.GetInt ("DigitsBumpness_0", 3);
		DigitsBumpness [1] = PlayerPrefs.GetInt ("DigitsBumpness_1", 3);
		DigitsBumpness [2] = 4;

		UsedTexture = new int[2];
		UsedTexture [0] = PlayerPrefs.GetInt ("UsedTexture_Tile", 0);
		UsedTexture [1] = PlayerPrefs.GetInt ("UsedTexture_Foto", 0);

		// Clamps a saved index that no longer fits, e.g. a photo index of 7 with five photos
		// becomes 4. This relies on the texture arrays being assigned before Awake runs.
		if (UsedTexture [0] >= texturesTile.Length) {
			UsedTexture [0] = texturesTile.Length - 1;
		}

		if (UsedTexture [1] >= texturesFoto.Length) {
			UsedTexture [1] = texturesFoto.Length - 1;
		}

		// A saved index past the end of the list resets to 0.
		UsedTextureTabel = PlayerPrefs.GetInt ("UsedTextureTable", 0);
		if (UsedTextureTabel >= texturesTable.Length) {
			UsedTextureTabel = 0;
		}

		UsedTextureBoard = PlayerPrefs.GetInt ("UsedTextureBoard", 0);
		if (UsedTextureBoard >= texturesTile.Length) {
			UsedTextureBoard = 0;
		}

		PuzzleSize = PlayerPrefs.GetInt ("PuzzleSize", 4);
		Foto = PlayerPrefs.GetInt ("Foto", 0);
		GameMode = PlayerPrefs.GetInt ("GameMode", 0);

		// ButtonFoto.Update applies the same rule to every mode from 2 upward while that button is
		// in the scene.
		if (GameMode == 2) {
			Foto = 1;
		}

		ColorTile = new float[4];
		// Each channel falls back to its matching Def field, so a first run gets the default tile
		// color.
		ColorTile [0] = PlayerPrefs.GetFloat ("ColorTile_R", DefColorTileR);
		ColorTile [1] = PlayerPrefs.GetFloat ("ColorTile_G", DefColorTileG);
		ColorTile [2] = PlayerPrefs.GetFloat ("ColorTile_B", DefColorTileB);
		ColorTile [3] = PlayerPrefs.GetFloat ("ColorTile_A", DefColorTileA);

		ColorFoto = new float[4];
		ColorFoto [0] = PlayerPrefs.GetFloat ("ColorFoto_R", DefColorFotoR);
		ColorFoto [1] = PlayerPrefs.GetFloat ("ColorFoto_G", DefColorFotoG);
		ColorFoto [2] = PlayerPrefs.GetFloat ("ColorFoto_B", DefColorFotoB);
		ColorFoto [3] = PlayerPrefs.GetFloat ("ColorFoto_A", DefColorFotoA);

		Time15th = new int[4];
		for (int i = 0; i < 4; i++) {
			Time15th [i] = PlayerPrefs.GetInt ("Time15th_" + i, 0);
		}

		Turns15th = new int[4];
		for (int i = 0; i < 4; i++) {
			Turns15th [i] = PlayerPrefs.GetInt ("Turns15th_" + i, 0);
		}

		Time15thJump = new int[4];
		for (int i = 0; i < 4; i++) {
			Time15thJump [i] = PlayerPrefs.GetInt ("Time15thJump_" + i, 0);
		}

		Turns15thJump = new int[4];
		for (int i = 0; i < 4; i++) {
			Turns15thJump [i] = PlayerPrefs.GetInt ("Turns15thJump_" + i, 0);
		}

		// Allocated to the current photo count, and SaveOptions loops over the same length, so the
		// grid and its keys stay in step.
		TimePuzzle = new int[4,texturesFoto.Length];
		for (int j = 0; j < texturesFoto.Length; j++) {
			for (int i = 0; i < 4; i++) {
				TimePuzzle [i, j] = PlayerPrefs.GetInt ("TimePuzzle_" + i + "_" + j, 0);
			}
		}

		TurnsPuzzle = new int[4,texturesFoto.Length];
		for (int j = 0; j < texturesFoto.Length; j++) {
			for (int i = 0; i < 4; i++) {
				TurnsPuzzle [i, j] = PlayerPrefs.GetInt ("TurnsPuzzle_" + i + "_" + j, 0);
			}
		}

		TimePuzzleSh = new int[4,texturesFoto.Length];
		for (int j = 0; j < texturesFoto.Length; j++) {
			for (int i = 0; i < 4; i++) {
				TimePuzzleSh [i, j] = PlayerPrefs.GetInt ("TimePuzzleSh_" + i + "_" + j, 0);
			}
		}

		TurnsPuzzleSh = new int[4,texturesFoto.Length];
		for (int j = 0; j < texturesFoto.Length; j++) {
			for (int i = 0; i < 4; i++) {
				TurnsPuzzleSh [i, j] = PlayerPrefs.GetInt ("TurnsPuzzleSh_" + i + "_" + j, 0);
			}
		}

		PlayMusic = PlayerPrefs.GetInt ("PlayMusic", 1);
		MusicVolume = PlayerPrefs.GetFloat ("MusicVolume", -6f);
		SoundVolume = PlayerPrefs.GetFloat ("SoundVolume", -3f);

		TotalMoves = new int[4];
		for (int i = 0; i < 4; i++) {
			TotalMoves [i] = PlayerPrefs.GetInt ("TotalMoves_" + i, 0);
		}

		TotalTimes = new int[4];
		for (int i = 0; i < 4; i++) {
			TotalTimes [i] = PlayerPrefs.GetInt ("TotalTimes_" + i, 0);
		}

		No_AdsIAPOwned = 0;

		// Keeps this object across scene loads. Together with the check above, the copy in any
		// later scene destroys itself and this one stays.
		DontDestroyOnLoad (this);
	}

	/// <summary>
	/// Runs after Awake, so the volumes read from PlayerPrefs are already in place.
	/// </summary>
	void Start ()
	{
		// Music off?
		if (PlayMusic == 1) {
			MainMixer.SetFloat ("MusicVol", MusicVolume);
			GetComponent<AudioSource> ().Play ();
		} else {
			// -80 dB, the lowest mixer attenuation, mutes the music while MusicVolume keeps its
			// saved value.
			MainMixer.SetFloat ("MusicVol", -80f);
			GetComponent<AudioSource> ().Stop ();
		}

		MainMixer.SetFloat ("SoundVol", SoundVolume);
		// Activating the Play Games platform first makes this Social call, and the later ones, go
		// to Google Play Games.
		PlayGamesPlatform.Activate ();

		// The sign-in result is not used here; the other methods check
		// Social.localUser.authenticated before each report.
		Social.localUser.Authenticate ((bool success) => {

		});
	}

	/// <summary>
	/// Writes back to PlayerPrefs every field that Awake reads, plus No_AdsIAPOwned; DigitsBumpness
	/// entry 2 is left out.
	/// </summary>
	public void SaveOptions ()
	{
		PlayerPrefs.SetInt ("UsedModelTile_0", UsedModelTile [0]);
		PlayerPrefs.SetInt ("UsedModelTile_1", UsedModelTile [1]);
		PlayerPrefs.SetInt ("UsedModelTile_2", UsedModelTile [2]);

		PlayerPrefs.SetInt ("DigitsBumpness_0", DigitsBumpness [0]);
		PlayerPrefs.SetInt ("DigitsBumpness_1", DigitsBumpness [1]);

		PlayerPrefs.SetInt ("UsedTexture_Tile", UsedTexture [0]);
		PlayerPrefs.SetInt ("UsedTexture_Foto", UsedTexture [1]);
		PlayerPrefs.SetInt ("UsedTextureTable", UsedTextureTabel);
		PlayerPrefs.SetInt ("UsedTextureBoard", UsedTextureBoard);
		PlayerPrefs.SetInt ("PuzzleSize", PuzzleSize);
		PlayerPrefs.SetInt ("Foto", Foto);
		PlayerPrefs.SetInt ("GameMode", GameMode);

		PlayerPrefs.SetFloat ("ColorTile_R", ColorTile [0]);
		PlayerPrefs.SetFloat ("ColorTile_G", ColorTile [1]);
		PlayerPrefs.SetFloat ("ColorTile_B", ColorTile [2]);
		PlayerPrefs.SetFloat ("ColorTile_A", ColorTile [3]);
		PlayerPrefs.SetFloat ("ColorFoto_R", ColorFoto [0]);
		PlayerPrefs.SetFloat ("ColorFoto_G", ColorFoto [1]);
		PlayerPrefs.SetFloat ("ColorFoto_B", ColorFoto [2]);
		PlayerPrefs.SetFloat ("ColorFoto_A", ColorFoto [3]);

		for (int i = 0; i < 4; i++) {
			PlayerPrefs.SetInt ("Time15th_" + i, Time15th [i]);
		}
		for (int i = 0; i < 4; i++) {
			PlayerPrefs.SetInt ("Turns15th_" + i, Turns15th [i]);
		}
		for (int i = 0; i < 4; i++) {
			PlayerPrefs.SetInt ("Time15thJump_" + i, Time15thJump [i]);
		}
		for (int i = 0; i < 4; i++) {
			PlayerPrefs.SetInt ("Turns15thJump_" + i, Turns15thJump [i]);
		}
		// Uses the same key pattern as Awake, e.g. slot 2 with photo 3 is written to
		// TimePuzzle_2_3.
		for (int j = 0; j < texturesFoto.Length; j++) {
			for (int i = 0; i < 4; i++) {
				PlayerPrefs.SetInt ("TimePuzzle_" + i + "_" + j, TimePuzzle [i, j]);
			}
		}
		for (int j = 0; j < texturesFoto.Length; j++) {
			for (int i = 0; i < 4; i++) {
				PlayerPrefs.SetInt ("TurnsPuzzle_" + i + "_" + j, TurnsPuzzle [i, j]);
			}
		}
		for (int j = 0; j < texturesFoto.Length; j++) {
			for (int i = 0; i < 4; i++) {
				PlayerPrefs.SetInt ("TimePuzzleSh_" + i + "_" + j, TimePuzzleSh [i, j]);
			}
		}
		for (int j = 0; j < texturesFoto.Length; j++) {
			for (int i = 0; i < 4; i++) {
				PlayerPrefs.SetInt ("TurnsPuzzleSh_" + i + "_" + j, TurnsPuzzleSh [i, j]);
			}
		}

		PlayerPrefs.SetInt ("PlayMusic", PlayMusic);
		PlayerPrefs.SetFloat ("MusicVolume", MusicVolume);
		PlayerPrefs.SetFloat ("SoundVolume", SoundVolume);

		for (int i = 0; i < 4; i++) {
			PlayerPrefs.SetInt ("TotalMoves_" + i, TotalMoves [i]);
		}

		for (int i = 0; i < 4; i++) {
			PlayerPrefs.SetInt ("TotalTimes_" + i, TotalTimes [i]);
		}

		PlayerPrefs.SetInt ("No_AdsIAPOwned", No_AdsIAPOwned);
	}

	/// <summary>
	/// currentTime is in milliseconds, as the division by 1000 below shows, and currentMoves is the
	/// move count of the finished game.
	/// </summary>
	public void UpdateAchievements (long currentTime,long currentMoves)
	{
		// GameMode indexes the four-slot totals, so it must be 0 to 3 here.
		TotalMoves [GameMode] += (int)currentMoves;
		// Capping one past each top goal keeps a total above the 10000 and 36000 thresholds while
		// bounding the stored number.
		if (TotalMoves[GameMode] > 10001) {
			TotalMoves [GameMode] = 10001;
		}
		// The cast binds before the division, so 95,500 ms adds 95 seconds, and the 500 ms
		// remainder is dropped rather than carried into the next game.
		TotalTimes [GameMode] += (int)currentTime / 1000;
		if (TotalTimes[GameMode] > 36001) {
			TotalTimes [GameMode] = 36001;
		}
		// Saving before the sign-in check keeps the totals even when the player is offline.
		SaveOptions ();

		if (Social.localUser.authenticated) {

		// Each mode runs the same four tests against its own IDs. The tests repeat on every call,
		// so a goal already reached is reported again after each game.
		if (GameMode == 0) {
			if (TotalMoves [GameMode] >= 10000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE0_MOVES_10000", 100.0f, (bool success) => {
				});
			}
			if (TotalMoves [GameMode] >= 1000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE0_MOVES_1000", 100.0f, (bool success) => {
				});
				// A 0.0 report on the larger goal, sent once the smaller one is reached, reveals
				// that achievement in Google Play Games without unlocking it.
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE0_MOVES_10000", 0.0f, (bool success) => {
				});
			}
			// Totals are in seconds, so 36000 is ten hours and 3600 is one hour.
			if (TotalTimes [GameMode] >= 36000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE0_TIME_36000", 100.0f, (bool success) => {
				});
			}
			if (TotalTimes [GameMode] >= 3600) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE0_TIME_3600", 100.0f, (bool success) => {
				});
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE0_TIME_36000", 0.0f, (bool success) => {
				});
			}
		}

		// Same thresholds and report order as mode 0, using the mode 1 IDs.
		if (GameMode == 1) {
			if (TotalMoves [GameMode] >= 10000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE1_MOVES_10000", 100.0f, (bool success) => {
				});
			}
			if (TotalMoves [GameMode] >= 1000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE1_MOVES_1000", 100.0f, (bool success) => {
				});
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE1_MOVES_10000", 0.0f, (bool success) => {
				});
			}
			if (TotalTimes [GameMode] >= 36000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE1_TIME_36000", 100.0f, (bool success) => {
				});
			}
			if (TotalTimes [GameMode] >= 3600) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE1_TIME_3600", 100.0f, (bool success) => {
				});
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE1_TIME_36000", 0.0f, (bool success) => {
				});
			}
		}

		// Same thresholds and report order as mode 0, using the mode 2 IDs.
		if (GameMode == 2) {
			if (TotalMoves [GameMode] >= 10000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE2_MOVES_10000", 100.0f, (bool success) => {
				});
			}
			if (TotalMoves [GameMode] >= 1000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE2_MOVES_1000", 100.0f, (bool success) => {
				});
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE2_MOVES_10000", 0.0f, (bool success) => {
				});
			}
			if (TotalTimes [GameMode] >= 36000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE2_TIME_36000", 100.0f, (bool success) => {
				});
			}
			if (TotalTimes [GameMode] >= 3600) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE2_TIME_3600", 100.0f, (bool success) => {
				});
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE2_TIME_36000", 0.0f, (bool success) => {
				});
			}
		}

		// Same thresholds and report order as mode 0, using the mode 3 IDs.
		if (GameMode == 3) {
			if (TotalMoves [GameMode] >= 10000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE3_MOVES_10000", 100.0f, (bool success) => {
				});
			}
			if (TotalMoves [GameMode] >= 1000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE3_MOVES_1000", 100.0f, (bool success) => {
				});
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE3_MOVES_10000", 0.0f, (bool success) => {
				});
			}
			if (TotalTimes [GameMode] >= 36000) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE3_TIME_36000", 100.0f, (bool success) => {
				});
			}
			if (TotalTimes [GameMode] >= 3600) {
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE3_TIME_3600", 100.0f, (bool success) => {
				});
				Social.ReportProgress ("YOUR_ACHIEVEMENT_ID_MODE3_TIME_36000", 0.0f, (bool success) => {
				});
			}
		}
		}
	}

	/// <summary>
	/// Called when a puzzle is finished. Totals and achievements are handled first, including their
	/// save, and then the single game's scores go to the boards.
	/// </summary>
	public void UpdateLeaderBoards (long currentTime,long currentMoves)
	{
		UpdateAchievements (currentTime, currentMoves);

		if (Social.localUser.authenticated) {

			string leadeboardTime = string.Empty;
			string leaderboardMoves = string.Empty;

			// The board is looked up by mode (0 to 3) and PuzzleSize (3 to 6), e.g. mode 2 with
			// size 4 selects the MODE2_SIZE4 pair of IDs.
			if (GameMode == 0) {
				switch (PuzzleSize) {
				case 3:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE0_SIZE3_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE0_SIZE3_MOVES";
					break;
				case 4:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE0_SIZE4_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE0_SIZE4_MOVES";
					break;
				case 5:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE0_SIZE5_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE0_SIZE5_MOVES";
					break;
				case 6:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE0_SIZE6_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE0_SIZE6_MOVES";
					break;
				}
			}

			if (GameMode == 1) {
				switch (PuzzleSize) {
				case 3:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE1_SIZE3_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE1_SIZE3_MOVES";
					break;
				case 4:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE1_SIZE4_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE1_SIZE4_MOVES";
					break;
				case 5:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE1_SIZE5_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE1_SIZE5_MOVES";
					break;
				case 6:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE1_SIZE6_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE1_SIZE6_MOVES";
					break;
				}
			}

			if (GameMode == 2) {
				switch (PuzzleSize) {
				case 3:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE2_SIZE3_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE2_SIZE3_MOVES";
					break;
				case 4:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE2_SIZE4_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE2_SIZE4_MOVES";
					break;
				case 5:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE2_SIZE5_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE2_SIZE5_MOVES";
					break;
				case 6:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE2_SIZE6_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE2_SIZE6_MOVES";
					break;
				}
			}

			if (GameMode == 3) {
				switch (PuzzleSize) {
				case 3:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE3_SIZE3_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE3_SIZE3_MOVES";
					break;
				case 4:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE3_SIZE4_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE3_SIZE4_MOVES";
					break;
				case 5:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE3_SIZE5_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE3_SIZE5_MOVES";
					break;
				case 6:
					leadeboardTime = "YOUR_LEADERBOARD_ID_MODE3_SIZE6_TIME";
					leaderboardMoves = "YOUR_LEADERBOARD_ID_MODE3_SIZE6_MOVES";
					break;
				}
			}

			// Scores are sent as raw values: moves as counted, and time in the unit the caller
			// passed, without the division by 1000 used for the totals.
			Social.ReportScore (currentMoves, leaderboardMoves, (bool success) => {
			});
			Social.ReportScore (currentTime, leadeboardTime, (bool success) => {
			});
		}
	}
}
