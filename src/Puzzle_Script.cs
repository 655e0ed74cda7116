/*
 * Runs a sliding-tile puzzle scene. It reads the grid size, tile model, picture and board texture
 * from the shared GM_Script instance, builds a grid with one empty cell, and shuffles it with
 * random legal moves. Touches then slide tiles toward the hole through the checkMoveTile and
 * moveTile coroutines, which update each tile's grid position and the emptyTile field, while
 * isMoving, isShuffle and Pause gate further input. Update checks for completion every frame,
 * records best times and turn counts, and acts on the flags set by the OnGUI buttons to restart,
 * show the next photo or leave. FixedUpdate runs the timer, and a pause menu sets volumes and the
 * board texture.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Puzzle_Script : MonoBehaviour {

	// 0 - smooth, 1 - square, 2 - flat
	int usedTile = 1;

	// 3x3, 4x4, 5x5, 6x6
	int size = 4;

	// Box
	[SerializeField] private MeshRenderer box;

	// Tile Materil
	public Material tileMateril;
	/// <summary>
	/// Prefab chosen in CreatePuzzle from usedTile: 0 gives smooth, 1 gives square, and any other
	/// value gives flat.
	/// </summary>
	private GameObject tile;

	// 0 - tile, 1 - foto
	private int useFoto;
	/// <summary>
	/// Index into texturesFoto or texturesTile, depending on useFoto. Start clamps it to the last
	/// index when the saved value is past the end of the array.
	/// </summary>
	private int currentTexture;

	/// <summary>
	/// Grid coordinates of the hole. It starts at (size-1, 0), and each moveTile call swaps it with
	/// the moved tile's old cell.
	/// </summary>
	private Vector2 emptyTile;
	/// <summary>
	/// World-space centre of every cell, including the hole, indexed [x, y] and filled once in
	/// CreatePuzzle.
	/// </summary>
	private Vector2[,] worldTilePos;
	/// <summary>
	/// The array order of tiles never changes; each tile's cell lives in
	/// Tile_Script.currentPosition, so lookups by cell go through findTile.
	/// </summary>
	private GameObject[] tiles;
	/// <summary>
	/// Set when checkMoveTile starts and cleared at its end and again whenever a moveTile animation
	/// finishes; while set, it blocks touches, shuffle steps and the completion check.
	/// </summary>
	private bool isMoving;
	/// <summary>
	/// Shared by shuffle, which writes its random target here, and by checkMoveTile, which
	/// overwrites it with the touched tile's cell.
	/// </summary>
	private Vector2 hitedTile;

	// Tile animation speed
	float speed = 12f;

	// FPS
	public Text fps;

	// Timer, moves
	private float timer = 0f;
	private int turns = 0;

	// Colors
	public Color ActiveTxt;
	/// <summary>
	/// FlashResult alternates the InActive and Active colours; the Ref colours apply to the
	/// *_ref_txt objects.
	/// </summary>
	public Color InActiveTxt;
	public Color ActiveTxtRef;
	public Color InActiveTxtRef;

	// Flags
	private bool isShuffle;
	/// <summary>
	/// Set for each move in checkMoveTile. It is true only outside GameMode 0 when a tile skips
	/// more than one cell, which makes moveTile lift the tile in an arc and play a landing sound.
	/// </summary>
	private bool jump;
	private bool isCompleted;
	/// <summary>
	/// Restart, NextFoto and Quit are set by the OnGUI buttons and read by Update only while
	/// isCompleted is true.
	/// </summary>
	private bool Restart;
	private bool NextFoto;
	private bool Quit;
	/// <summary>
	/// Set when a finished game beats the stored record; they choose which texts FlashResult
	/// blinks.
	/// </summary>
	private bool ImprovedTime;
	private bool ImprovedTurns;
	/// <summary>
	/// Makes sure records update only once per completion; the end of shuffle resets it.
	/// </summary>
	private bool resultUpdated;

	// UI Menu
	public Animator FadeContoler;
	/// <summary>
	/// The length of this clip is used as the delay before the Menu scene loads.
	/// </summary>
	public AnimationClip clipFade;
	public GameObject MenuQuit;
	public Animator MenuQuitContoler;
	public Slider MusicVol, SoundVol;
	/// <summary>
	/// The length of the menu-hide animation, used as the delay before the menu canvas is turned
	/// off.
	/// </summary>
	public AnimationClip clip;

	// Mixer
	public AudioMixer MainMixer;

	// Pause
	private bool Pause;

	// Game Objects
	public GameObject timer_txt, timer_ref_txt, turns_txt, turns_ref_txt, Table;

	// AdMob
	public AdMobScript AdMob;

	// Use this for initialization
	void Start () {
		Pause = false;

		// Take puzzle info
		usedTile = GM_Script.instance.UsedModelTile[GM_Script.instance.Foto];
		// size is expected to be 3 to 6, because size-3 indexes the digit textures and the record
		// tables.
		size = GM_Script.instance.PuzzleSize;

		// Take picture
		useFoto = GM_Script.instance.Foto;
		// Photo mode reads and clamps UsedTexture[1]; tile mode uses UsedTexture[0]. A clamped
		// index is written back so the stored value stays valid.
		if (useFoto == 1)
		{
			currentTexture = GM_Script.instance.UsedTexture[1];
			if (currentTexture >= GM_Script.instance.texturesFoto.Length) {
				currentTexture = GM_Script.instance.texturesFoto.Length-1;
				GM_Script.instance.UsedTexture[1] = currentTexture;
			}
		} else {
			currentTexture = GM_Script.instance.UsedTexture[0];
			if (currentTexture >= GM_Script.instance.texturesTile.Length) {
				currentTexture = GM_Script.instance.texturesTile.Length-1;
				GM_Script.instance.UsedTexture[0] = currentTexture;
			}
		}

		// Set table texture and puzzle bg
		Material mat = Table.GetComponent<MeshRenderer> ().materials [0];
		mat.mainTexture = GM_Script.instance.texturesTable [GM_Script.instance.UsedTextureTabel];

		SetBoardTexture ();

		// Create base puzzle
		CreatePuzzle();
	}

	private void SetBoardTexture() {
		box.materials [0].mainTexture = GM_Script.instance.texturesTile [GM_Script.instance.UsedTextureBoard];
	}

	void CreatePuzzle() {
		
		// Init
		worldTilePos = new Vector2[size, size];
		// One cell stays empty, so there are size*size-1 tiles.
		tiles = new GameObject[size * size - 1];

		// y grows upward in world space, so the hole starts in the bottom-right cell.
		emptyTile = new Vector2(size-1, 0);
		// i counts every visited cell, including the hole. The hole is the last cell the loops
		// visit, so tiles[0..size*size-2] are all filled.
		int i = 0;

		isCompleted = false;

		switch (usedTile) {

		case 0:
			tile = GM_Script.instance.tile_Smooth;
			break;

		case 1:
			tile = GM_Script.instance.tile_Square;
			break;

		default:
			tile = GM_Script.instance.tile_Flat;
			break;

		}

		// Create tiles up to down and left to right
		for (int y = size - 1; y >= 0; y--) {
			for (int x = 0; x < size; x++) {

				if (y != 0 || x != size-1) {

					// world pos x, y
					float worldPosX = x - (size-1) / 2f;
					float worldPosY = y - (size-1) / 2f;

					float worldTileScale = 3f / size;

					float addx = worldTileScale;
					float addy = worldTileScale;

					worldTilePos [x, y] = new Vector2 (worldPosX * addx, worldPosY * addy);

					tiles [i] = Instantiate (tile, new Vector3 (worldTilePos [x, y].x, worldTilePos [x, y].y, 0), tile.transform.rotation);

					tiles [i].GetComponent<Tile_Script> ().correctPosition = new Vector2 (x, y);
					tiles [i].GetComponent<Tile_Script> ().currentPosition = new Vector2 (x, y);

					Vector3 scale = tiles [i].transform.localScale;
					scale = new Vector3 (scale.x * addx, scale.y * addy, scale.z);
					tiles [i].transform.localScale = scale;

					// After tileMateril is assigned, reading materials[0] gives this renderer its
					// own material instance, so each tile keeps its own texture offset.
					tiles [i].GetComponent<MeshRenderer> ().material = tileMateril;

					Material mat = tiles [i].GetComponent<MeshRenderer> ().materials [0];

					if (useFoto == 1) {
						mat.mainTexture = GM_Script.instance.texturesFoto[currentTexture];
					} else {
						mat.mainTexture = GM_Script.instance.texturesTile[currentTexture];
					}

					// Each tile shows a 1/size slice of the image at its solved cell. For size 4,
					// cell (2, 1) gets offset (0.5, 0.25).
					mat.mainTextureScale = new Vector2 (1f / size, 1f / size);
					mat.mainTextureOffset = new Vector2(1f / size*x, 1f / size*y);

					// Digits set
					Texture t = GM_Script.instance.texturesDigits [size - 3];
					mat.SetTexture ("_DigitTex", t);
					Color c;
					// The empty array is replaced by a GM_Script colour array, which must hold at
					// least four values (RGBA).
					float[] color = new float[4];
					if (useFoto == 0) {
						color = GM_Script.instance.ColorTile;
					} else {
						color = GM_Script.instance.ColorFoto;
					}
					c = new Color (color [0], color [1], color [2], color [3]);
					mat.SetColor ("_DigColor", c);

					// A bumpiness value below 4 selects a normal map from the set for this grid
					// size; 4 or more removes the bump map. The value is indexed by useFoto.
					if (GM_Script.instance.DigitsBumpness [useFoto] < 4) {
						Texture bump;
						switch (size) {
						case 3:
							bump = GM_Script.instance.normalMaps3x3 [GM_Script.instance.DigitsBumpness [useFoto]];
							break;

						case 5:
							bump = GM_Script.instance.normalMaps5x5 [GM_Script.instance.DigitsBumpness [useFoto]];
							break;

						case 6:
							bump = GM_Script.instance.normalMaps6x6 [GM_Script.instance.DigitsBumpness [useFoto]];
							break;

						// Any size other than 3, 5 or 6 uses the 4x4 normal maps.
						default:
							bump = GM_Script.instance.normalMaps4x4 [GM_Script.instance.DigitsBumpness [useFoto]];
							break;
						}

						mat.SetTexture ("_BumpMap", bump);
					} else {
						mat.SetTexture ("_BumpMap",null);
					}

				} else {
					// The hole cell only needs its world position; no tile is created for it.
					float worldPosX = x - (size-1) / 2f;
					float worldPosY = y - (size-1) / 2f;

					float worldTileScale = 3f / size;

					float addx = worldTileScale;
					float addy = worldTileScale;

					worldTilePos [x, y] = new Vector2 (worldPosX * addx, worldPosY * addy);
				}
				i++;
			}
		}

		isMoving = false;

		// Shuffle puzzle
		StartCoroutine (shuffle ());

	}

	GameObject findTile(Vector2 grid) {
		for (int i = 0; i < tiles.Length; i++) {
			if (tiles [i].GetComponent<Tile_Script> ().currentPosition == grid) {
				return tiles [i];
			}
		}

		return null;
	}

	/// <summary>
	/// Makes size*size*3+5 random moves, which is 53 for a 4x4 grid. Even steps pick another column
	/// in the hole's row and odd steps pick another row in its column, so every pick lines up with
	/// the hole and is a legal slide.
	/// </summary>
	IEnumerator shuffle() {
		speed = 20f;
		isShuffle = true;

		// Reset timer
		timer_txt.GetComponent<TextMesh>().text = "00:00";
		timer_ref_txt.GetComponent<TextMesh>().text = "00:00";

		for (int i = 0; i < size*size*3+5; i++) {
			
			hitedTile = emptyTile;
			if (i % 2 == 0) {
				// Retries until a different column is drawn; this needs size to be at least 2.
				while (hitedTile.x == emptyTile.x) {
					hitedTile.x = Random.Range (0, size);
				}
			} else {
				while (hitedTile.y == emptyTile.y) {
					hitedTile.y = Random.Range (0, size);
				}
			}

			GameObject foundTile = findTile (hitedTile);

			if (foundTile) {
				// StartCoroutine runs checkMoveTile up to its first yield, so isMoving is already
				// true when the wait loop below checks it.
				StartCoroutine (checkMoveTile (foundTile));
			}

			while (isMoving) {
				yield return null;
			}

			yield return new WaitForSeconds (0.02f);
		}

		// Slower speed for play. The counters and texts reset here, so shuffle moves never count
		// toward time or turns.
		speed = 6f;
		timer = 0f;

		turns = 0;

		isShuffle = false;

		turns_txt.GetComponent<TextMesh>().text = "000";
		turns_ref_txt.GetComponent<TextMesh>().text = "000";

		resultUpdated = false;
	}

	/// <summary>
	/// Sets the target to the hole's world position, then swaps grid cells before the first yield.
	/// Because of this, the next moveTile started in the same checkMoveTile loop already sees the
	/// new hole. Example: with the hole at (0,0) and a hit on (0,2), the tile at (0,1) moves to
	/// (0,0), the hole becomes (0,1), and the tile at (0,2) then moves into (0,1).
	/// </summary>
	IEnumerator moveTile(GameObject go) {
		go.GetComponent<Tile_Script> ().moveTo = new Vector3 (worldTilePos [(int)emptyTile.x, (int)emptyTile.y].x,  worldTilePos [(int)emptyTile.x, (int)emptyTile.y].y, 0);

		Vector2 temp = go.GetComponent<Tile_Script> ().currentPosition;

		go.GetComponent<Tile_Script> ().currentPosition = emptyTile;
		emptyTile = temp;

		go.GetComponent<Tile_Script> ().moveFrom = go.transform.position;
		// lerpFactor rises by speed*deltaTime each frame up to 1; at speed 6 a move takes about
		// 1/6 s.
		go.GetComponent<Tile_Script> ().lerpFactor = 0f;

		if (!jump && !isShuffle) {
			go.GetComponent<AudioSource> ().clip = GM_Script.instance.SoundsShuffle [Random.Range (0, GM_Script.instance.SoundsShuffle.Length)];
			go.GetComponent<AudioSource> ().Play ();
		}

		while (go.GetComponent<Tile_Script> ().lerpFactor < 1) {
			float lf = go.GetComponent<Tile_Script> ().lerpFactor;

			lf += speed * Time.deltaTime;
			if (lf > 1) {
				lf = 1;
			}

			go.GetComponent<Tile_Script> ().lerpFactor = lf;

			if (!jump) {
				// Sine easing makes the tile start fast and settle slowly.
				go.transform.position = Vector3.Lerp (go.GetComponent<Tile_Script> ().moveFrom, go.GetComponent<Tile_Script> ().moveTo, Mathf.Sin(lf * Mathf.PI / 2));
			} else {
				Vector3 from = go.GetComponent<Tile_Script> ().moveFrom;
				Vector3 to = go.GetComponent<Tile_Script> ().moveTo;
				// Raises the tile along -z by sin(lf*PI), capped at 0.56, so the height returns to
				// the start depth when lf reaches 1.
				from.z = to.z = go.GetComponent<Tile_Script> ().moveFrom.z - Mathf.Clamp (Mathf.Sin (lf * Mathf.PI), 0, 0.56f);

				go.transform.position = Vector3.Lerp (from, to, Mathf.Sin (lf * Mathf.PI / 2));
			}

			yield return null;
		}
		// Jumps play a landing sound at the end; plain slides play their sound at the start.
		if (jump && !isShuffle) {
			go.GetComponent<AudioSource> ().clip = GM_Script.instance.SoundsDown [Random.Range (0, GM_Script.instance.SoundsDown.Length)];
			go.GetComponent<AudioSource> ().Play ();
		}
		isMoving = false;
	}

	/// <summary>
	/// Pads the turn count to three digits (7 becomes "007", 42 becomes "042") and shows fixed text
	/// from 1000 turns on.
	/// </summary>
	void IncMoves() {
		if (!isShuffle) {
			turns++;

			string zeros;
			if (turns < 10) {
				zeros = "00" + turns;
			} else if (turns < 100) {
				zeros = "0" + turns;
			} else {
				zeros = "" + turns;
			}

			if (turns < 1000) {
				turns_txt.GetComponent<TextMesh>().text = zeros;
				turns_ref_txt.GetComponent<TextMesh>().text = zeros;
			} else {
				turns_txt.GetComponent<TextMesh>().text = "LOL";
				turns_ref_txt.GetComponent<TextMesh>().text = "LOL";
			}
		}
	}

	/// <summary>
	/// In GameMode 0, and always while shuffling, every tile between the hole and the hit tile
	/// slides one cell, nearest first, for one turn. In other modes only the hit tile moves,
	/// straight into the hole. A tile not in line with the hole moves nothing and adds no turn.
	/// </summary>
	IEnumerator checkMoveTile(GameObject hited) {
		isMoving = true;

		hitedTile = hited.GetComponent<Tile_Script> ().currentPosition;

		// NewMove
		if (GM_Script.instance.GameMode == 0 || isShuffle) {
			jump = false;
			if (hitedTile.x == emptyTile.x) {
				if (hitedTile.y > emptyTile.y) {
					for (int y = (int)emptyTile.y + 1; y <= hitedTile.y; y++) {
						StartCoroutine (moveTile (findTile (new Vector2 (hitedTile.x, y))));
					}
					yield return null;
				} else {
					for (int y = (int)emptyTile.y - 1; y >= hitedTile.y; y--) {
						StartCoroutine (moveTile (findTile (new Vector2 (hitedTile.x, y))));
					}
					yield return null;
				}
				IncMoves ();
			} else if (hitedTile.y == emptyTile.y) {
				if (hitedTile.x > emptyTile.x) {
					for (int x = (int)emptyTile.x + 1; x <= hitedTile.x; x++) {
						StartCoroutine (moveTile (findTile (new Vector2 (x, hitedTile.y))));
					}
					yield return null;
				} else {
					for (int x = (int)emptyTile.x - 1; x >= hitedTile.x; x--) {
						StartCoroutine (moveTile (findTile (new Vector2 (x, hitedTile.y))));
					}
					yield return null;
				}
				IncMoves ();
			}
		} else {

			jump = false;

			if (hitedTile.x == emptyTile.x) {

				// Moving more than one cell means passing over other tiles, so the move is
				// animated as a jump.
				if (Mathf.Abs (hitedTile.y - emptyTile.y) > 1) {
					jump = true;
				}

				StartCoroutine (moveTile (findTile (hitedTile)));
				IncMoves ();
				yield return null;
			} else if (hitedTile.y == emptyTile.y) {
				if (Mathf.Abs (hitedTile.x - emptyTile.x) > 1) {
					jump = true;
				}

				StartCoroutine (moveTile (findTile (hitedTile)));
				IncMoves ();
				yield return null;
			}
		}

		isMoving = false;
	}

	/// <summary>
	/// True only if every tile reports that it is in its correct position.
	/// </summary>
	bool checkCompleted() {
		for (int i = 0; i < tiles.Length; i++) {
			if (!tiles [i].GetComponent<Tile_Script> ().isCorrectPos ()) {
				return false;
			}
		}

		return true;
	}

	void LoadMainMenu() {
		AdMob.HideDestroyBanner ();
		SceneManager.LoadScene ("Menu");
	}

	/// <summary>
	/// Works only in photo mode. It advances to the next photo, wrapping to 0, and stores the index
	/// in UsedTexture[1]; passing true also retextures the current tiles.
	/// </summary>
	void ChangeTexture(bool now) {
		if (useFoto == 0) {
			return;
		}

		currentTexture++;

		if (currentTexture >= GM_Script.instance.texturesFoto.Length) {
			currentTexture = 0;
		}

		GM_Script.instance.UsedTexture [1] = currentTexture;

		Texture texture = GM_Script.instance.texturesFoto [currentTexture];

		if (now) {
			for (int i = 0; i < tiles.Length; i++) {
				tiles [i].GetComponent<MeshRenderer>().materials[0].mainTexture = texture;
			}
		}
	}

	void Update () {
		// Takes only a single touch at its start, and only when no shuffle, move or pause is in
		// progress.
		if (Input.touches.Length == 1 && !isShuffle && !isMoving && Input.touches[0].phase == TouchPhase.Began && !Pause) {

			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.touches[0].position);

			if (Physics.Raycast (ray, out hit)) {
				if (hit.collider != null && hit.collider.tag == "Tile") {
					StartCoroutine (checkMoveTile (hit.collider.gameObject));
				}
				if (hit.collider != null && hit.collider.name == "Menu") {
					QuitMenu ();
				}
			}
		}

		// Setting isShuffle stops input and the timer and stops this check from firing again.
		if (!isMoving && !isShuffle && checkCompleted ()) {
			isShuffle = true;
			StartCoroutine (SwitchCompleted ());
		}

		if (isCompleted) {

			if (!resultUpdated) {
				ImprovedTime = false;
				ImprovedTurns = false;

				resultUpdated = true;

				int time = Mathf.RoundToInt (timer);

				int[] times;
				int[] turnsTable;

				// These are references to GM_Script's own arrays, so writing to them updates the
				// stored records.
				if (GM_Script.instance.GameMode == 0) {
					times = GM_Script.instance.Time15th;
					turnsTable = GM_Script.instance.Turns15th;
				} else {
					times = GM_Script.instance.Time15thJump;
					turnsTable = GM_Script.instance.Turns15thJump;
				}

				// 0 means no record yet; otherwise a lower value replaces the record.
				if (times [size - 3] == 0) {
					times [size - 3] = time;
					ImprovedTime = true;
				} else if (times [size - 3] > time) {
					times [size - 3] = time;
					ImprovedTime = true;
				}

				if (turnsTable [size - 3] == 0) {
					turnsTable [size - 3] = turns;
					ImprovedTurns = true;
				} else if (turnsTable [size - 3] > turns) {
					turnsTable [size - 3] = turns;
					ImprovedTurns = true;
				}  

				// The time is sent in milliseconds, so 83.4 s becomes 83400.
				GM_Script.instance.UpdateLeaderBoards ((long)(timer * 1000), turns);

				if (ImprovedTime || ImprovedTurns) {
					StartCoroutine (FlashResult ());
				}
			}

			// Clearing isCompleted stops this block from running again while the fade plays before
			// the Menu scene loads.
			if (Quit) {
				ChangeTexture (false);
				GM_Script.instance.SaveOptions ();
				// Load Scene 'Menu'
				isCompleted = false;
				FadeContoler.SetBool ("FadeOut", true);
				Invoke ("LoadMainMenu", clipFade.length);
			}

			// Reloading the scene runs Start again, which uses the saved texture index.
			if (Restart || NextFoto) {
				isCompleted = false;
				if (NextFoto) {
					ChangeTexture (false);
				}
				GM_Script.instance.SaveOptions ();
				AdMob.HideDestroyBanner ();
				SceneManager.LoadScene ("15Th_");
			}
		} 

		// Escape opens the pause menu, or quits if it is already open.
		if (Input.GetKeyDown(KeyCode.Escape) && !isCompleted && !isShuffle) {
			if (!Pause) {
				QuitMenu ();
			} else {
				ClickQuit ();
			}
		}
	}

	/// <summary>
	/// Requests an ad only when the timer has run out and the previous call did not request one.
	/// Any other call clears the flag, so at most every other call requests an ad.
	/// </summary>
	private void ShowIntertitial() {
		if (GM_Script.instance.InterstitialTimer <= 0 && !GM_Script.instance.InterstitialPrevShown) {
			AdMob.RequestInterstitial ();
			GM_Script.instance.InterstitialPrevShown = true;
		} else {
			GM_Script.instance.InterstitialPrevShown = false;
		}
	}

	/// <summary>
	/// Highlights each tile in turn, using tile 0's original shininess and brightness as the
	/// restore values for all tiles.
	/// </summary>
	IEnumerator SwitchCompleted() {

		Material tileMat = tiles [0].GetComponent<MeshRenderer>().materials[0];

		float shiness = tileMat.GetFloat ("_Shininess");
		float bright = tileMat.GetFloat ("_Bright");

		for (int i = 0; i < tiles.Length; i++) {
			tileMat = tiles [i].GetComponent<MeshRenderer>().materials[0];
			tileMat.SetFloat ("_Shininess", 0.09f);
			tileMat.SetFloat ("_Bright", 1.3f);
			yield return new WaitForSeconds (0.052f);
			yield return null;
			tileMat.SetFloat ("_Shininess", shiness);
			tileMat.SetFloat ("_Bright", bright);
			yield return null;
		}

		yield return new WaitForSeconds (0.2f);

		ShowIntertitial ();

		yield return new WaitForSeconds (0.9f);

		// Enabling isCompleted starts result recording in Update and shows the buttons in OnGUI.
		isCompleted = true;
	}

	/// <summary>
	/// Eight blink cycles of 0.8 s each, about 6.4 s in total.
	/// </summary>
	IEnumerator FlashResult() {
		for (int i = 0; i < 8; i++) {
			if (ImprovedTurns) {
				turns_txt.GetComponent<TextMesh> ().color = InActiveTxt;
				turns_ref_txt.GetComponent<TextMesh> ().color = InActiveTxtRef;
			}

			if (ImprovedTime) {
				timer_txt.GetComponent<TextMesh> ().color = InActiveTxt;
				timer_ref_txt.GetComponent<TextMesh> ().color = InActiveTxtRef;
			}

			yield return new WaitForSeconds (0.2f);

			if (ImprovedTurns) {
				turns_txt.GetComponent<TextMesh>().color = ActiveTxt;
				turns_ref_txt.GetComponent<TextMesh>().color = ActiveTxtRef;
			}

			if (ImprovedTime) {
				timer_txt.GetComponent<TextMesh>().color = ActiveTxt;
				timer_ref_txt.GetComponent<TextMesh>().color = ActiveTxtRef;
			}

			yield return new WaitForSeconds (0.6f);
		}
	}

	void OnGUI() {
		if (isCompleted) {
			if (useFoto == 1) {
				// Draws the photo as a screen-wide square centred vertically.
				GUI.DrawTexture (new Rect (0, (Screen.height - Screen.width)/2, Screen.width, Screen.width), GM_Script.instance.texturesFoto [currentTexture]);
			}

			// Buttons
			int top = (Screen.height - Screen.width)/2+Screen.width+4;
			GUIStyle buttonStyle = new GUIStyle (GUI.skin.button);
			buttonStyle.fontSize = Screen.height / 30;
			buttonStyle.normal.textColor = Color.cyan;

			if (useFoto == 0) {
				if (GUI.Button(new Rect(2, top, Screen.width / 2 - 4, Screen.height / 13), "Play Again", buttonStyle)) {
					Restart = true;
				}

				if (GUI.Button(new Rect(Screen.width / 2 + 1, top, Screen.width / 2 - 4, Screen.height / 13), "Main Menu", buttonStyle)) {
					Quit = true;
				}
				// Tile mode has no Next Photo button, so the flag is cleared on every GUI pass.
				NextFoto = false;
			} else {
				if (GUI.Button(new Rect(2, top, Screen.width / 3 - 4, Screen.height / 13), "Play Again", buttonStyle)) {
					Restart = true;
				}

				if (GUI.Button(new Rect(Screen.width / 3 + 1, top, Screen.width / 3 - 4, Screen.height / 13), "Next Photo", buttonStyle)) {
					NextFoto = true;
				}

				if (GUI.Button(new Rect(Screen.width / 3 * 2 + 1, top, Screen.width / 3 - 4, Screen.height / 13), "Main Menu", buttonStyle)) {
					Quit = true;
				}
			}
		}
	}

	void QuitMenu () {
		Pause = true;
		MenuQuit.GetComponent<Canvas> ().enabled = true;
		UpdateSliders ();
		MenuQuitContoler.SetBool ("Show", true);
	}

	private void UpdateSliders() {
		MusicVol.value = GM_Script.instance.MusicVolume;
		SoundVol.value = GM_Script.instance.SoundVolume;
	}

	public void SetMusic(float value) {
		OnSoundChanged (value, true);
	}

	public void SetSound(float value) {
		OnSoundChanged (value, false);
	}

	/// <summary>
	/// Writes the slider value straight into the mixer's exposed parameter and saves the options on
	/// every change.
	/// </summary>
	private void OnSoundChanged(float value, bool music) {
		if (music) {
			GM_Script.instance.MusicVolume = value;
			MainMixer.SetFloat ("MusicVol", value);
		} else {
			GM_Script.instance.SoundVolume = value;
			MainMixer.SetFloat ("SoundVol", value);
		}
		GM_Script.instance.SaveOptions ();
	}

	/// <summary>
	/// Pause stays true until DeactivateMenu runs after the hide animation ends.
	/// </summary>
	public void ClickResume() {
		MenuQuitContoler.SetBool ("Show", false);
		Invoke ("DeactivateMenu", clip.length);
	}

	/// <summary>
	/// Reports progress even when the puzzle is unsolved.
	/// </summary>
	public void ClickQuit() {
		GM_Script.instance.UpdateAchievements ((long)(timer * 1000), turns);
		ShowIntertitial ();
		MenuQuitContoler.SetBool ("Show", false);
		Invoke ("DeactivateMenuAndQuit", clip.length);
	}

	public void ClickBoardTextureLeft() {
		ChangeBoardTexture (-1);
	}

	public void ClickBoardTextureRight() {
		ChangeBoardTexture (1);
	}

	/// <summary>
	/// Wraps around at both ends: from 0 going left it moves to the last texture. The choice is
	/// saved at once.
	/// </summary>
	public void ChangeBoardTexture(int direction) {
		int texture = GM_Script.instance.UsedTextureBoard;
		texture = texture + direction;
		if (texture < 0) {
			texture = GM_Script.instance.texturesTile.Length-1;
		} else if (texture >= GM_Script.instance.texturesTile.Length) {
			texture = 0;
		}
		GM_Script.instance.UsedTextureBoard = texture;
		GM_Script.instance.SaveOptions ();
		SetBoardTexture ();
	}

	private void DeactivateMenu() {
		MenuQuit.GetComponent<Canvas> ().enabled = false;
		Pause = false;
	}

	private void DeactivateMenuAndQuit() {
		MenuQuit.GetComponent<Canvas> ().enabled = false;
		FadeContoler.SetBool ("FadeOut", true);
		Invoke ("LoadMainMenu", clipFade.length);
	}

	/// <summary>
	/// Inside FixedUpdate, Time.deltaTime returns the fixed timestep. For example, 125 s is shown
	/// as "02:05", and from 3600 s a fixed string is shown. The timer stops while paused, while
	/// shuffling, and after completion, because completion sets isShuffle.
	/// </summary>
	void FixedUpdate () {
		if (!isShuffle && !Pause) {
			timer = timer + Time.deltaTime;

			int time = Mathf.RoundToInt (timer);

			string minutes = "" + time / 60;
			if (minutes.Length == 1) {
				minutes = "0" + minutes;
			}
			string seconds = "" + time % 60;
			if (seconds.Length == 1)
				seconds = "0" + seconds;

			if (time < 3600) {
				timer_txt.GetComponent<TextMesh> ().text = minutes + ":" + seconds;
				timer_ref_txt.GetComponent<TextMesh>().text = minutes + ":" + seconds;
			} else {
				timer_txt.GetComponent<TextMesh> ().text = "88:88";
				timer_ref_txt.GetComponent<TextMesh>().text = "88:88";
			}
		}
	}

}
