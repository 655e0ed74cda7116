/*
 * Runs a photo tile-swap puzzle scene. Start reads settings from the GM_Script singleton and
 * builds a size×size grid of tiles, each showing one slice of a photo, then the shuffle coroutine
 * waits for a first tap and performs random swaps. Update turns single-finger raycasts into a
 * two-tile selection kept in hitedTileID1/hitedTileID2, and SwapTile swaps their grid cells,
 * animates the move and counts turns, with isMoving and isShuffle blocking input meanwhile. Once
 * every tile is back in its correct cell, SwitchCompleted plays a highlight and sets isCompleted,
 * after which Update stores best time and turns and OnGUI offers replay, next photo or main menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

using System.Collections;
using UnityEngine.Audio;

public class Puzzle_Sw_Script : MonoBehaviour
{
    [SerializeField] private MeshRenderer box;
    public Material tileSwitchMat;
    private GameObject tile;
    /// <summary>
    /// Edge length of the grid; Start replaces it with GM_Script's PuzzleSize. The score tables use
    /// size - 3 as their row, so size 3 maps to row 0.
    /// </summary>
    private int size = 4;
    /// <summary>
    /// Index into texturesFoto for the photo being solved; also the column of the score tables.
    /// </summary>
    private int currentTexture;
    /// <summary>
    /// World XY centre of each grid cell, indexed [x, y]. It is fixed once built, and tiles only
    /// ever move between these points.
    /// </summary>
    private Vector2[,] worldTilePos;
    /// <summary>
    /// Indexed by tile ID. The array order never changes; a tile's place on the board lives in its
    /// Tile_Script.currentPosition.
    /// </summary>
    private GameObject[] tiles;
    /// <summary>
    /// True from the moment SwapTile starts until it finishes; it stops touch input, the completion
    /// check and the shuffle loop from overlapping a swap.
    /// </summary>
    private bool isMoving;

    public Text fps;

    /// <summary>
    /// IDs of the first and second selected tiles, with -1 meaning none. Input handling, the
    /// shuffle routines and SwapTile all share them, and SwapTile resets both to -1 after each
    /// swap.
    /// </summary>
    private int hitedTileID1 = -1;
    private int hitedTileID2 = -1;

    /// <summary>
    /// Elapsed play time in seconds, advanced in FixedUpdate and zeroed when the shuffle ends.
    /// </summary>
    private float timer;
    private int turns;
    public Color ActiveTxt;
    public Color InActiveTxt;
    public Color ActiveTxtRef;
    public Color InActiveTxtRef;

    /// <summary>
    /// True while shuffling and again from the moment completion is detected, which freezes the
    /// clock, turn counting and tile input.
    /// </summary>
    private bool isShuffle;
    private bool isCompleted;
    private bool isHintMenu = false;

    /// <summary>
    /// Set by the OnGUI result buttons and acted on in Update only while isCompleted is true.
    /// </summary>
    private bool Restart;
    private bool NextFoto;
    private bool Quit;

    /// <summary>
    /// True while the swap that solves the puzzle is animating; it drives the slow-motion effect
    /// and blocks the Escape and Menu keys.
    /// </summary>
    private bool lastMove = false;
    /// <summary>
    /// pressed is set by any touch that begins and ends the shuffle's wait for a tap; waitingTap
    /// makes OnGUI show the "Tap Screen" label during that wait.
    /// </summary>
    private bool pressed = false;
    private bool waitingTap = false;

    /// <summary>
    /// Set when a finished game beats the stored record; FlashResult blinks only the texts whose
    /// flag is set.
    /// </summary>
    private bool ImprovedTime = false;
    private bool ImprovedTurns = false;
    /// <summary>
    /// Keeps the record update to once per completion; the end of the shuffle clears it.
    /// </summary>
    private bool resultUpdated = false;

    /// <summary>
    /// How much of a swap's animation passes per second. At 12 during the shuffle a swap takes
    /// about 1/12 s; at 4.5 in play it takes about 0.22 s.
    /// </summary>
    private float speed = 12f;

    public Animator FadeContoler;
    public AnimationClip clipFade;

    public GameObject MenuQuit;
    public Animator MenuQuitContoler;
    public Slider MusicVol;
    public Slider SoundVol;
    public AnimationClip clip;
    public AudioMixer MainMixer;
    /// <summary>
    /// Set by QuitMenu and cleared by DeactivateMenu. While set, touch input, the clock and the
    /// OnGUI overlays are off.
    /// </summary>
    private bool Pause;

    public GameObject timer_txt;
    public GameObject timer_ref_txt;

    public GameObject turns_txt;
    public GameObject turns_ref_txt;

    public GameObject Table;

    public AdMobScript AdMob;

    // Use this for initialization
    private void Start()
    {
        Pause = false;
        size = GM_Script.instance.PuzzleSize;
        currentTexture = GM_Script.instance.UsedTexture[1];
        // If the saved photo index is past the end of texturesFoto, the last photo is used and the
        // corrected index is written back.
        if (currentTexture >= GM_Script.instance.texturesFoto.Length)
        {
            currentTexture = GM_Script.instance.texturesFoto.Length - 1;
            GM_Script.instance.UsedTexture[1] = currentTexture;
        }

        Material tableMat = Table.GetComponent<MeshRenderer>().materials[0];
        tableMat.mainTexture = GM_Script.instance.texturesTable[GM_Script.instance.UsedTextureTabel];

        SetBoardTexture();
        CreatePuzzle();
    }

    private void SetBoardTexture()
    {
        box.materials[0].mainTexture = GM_Script.instance.texturesTile[GM_Script.instance.UsedTextureBoard];
    }

    private void CreatePuzzle()
    {
        // Builds the board once per scene load and then starts the shuffle. Tile IDs are given row
        // by row from the top row down, so ID 0 sits at (0, size-1).
        worldTilePos = new Vector2[size, size];
        tiles = new GameObject[(size * size)];

        int count = 0;
        isCompleted = false;

        if (GM_Script.instance.UsedModelTile[2] == 1)
        {
            tile = GM_Script.instance.tile_Square;
        }
        else
        {
            tile = GM_Script.instance.tile_Flat;
        }

        for (int posY = size - 1; posY >= 0; posY--)
        {
            for (int posX = 0; posX < size; posX++)
            {
                // Cell positions are centred on the origin and scaled by 3/size, so the board
                // always spans three world units. For size 4, xPos runs from -1.5 to 1.5 and times
                // 0.75 gives -1.125 to 1.125.
                float xPos = posX - ((size - 1) / 2f);
                float yPos = posY - ((size - 1) / 2f);
                float newSizeX = (3f / size);
                float newSizeY = (3f / size);

                worldTilePos[posX, posY] = new Vector2(xPos * newSizeX, yPos * newSizeY);

                tiles[count] = Instantiate(tile, new Vector3(worldTilePos[posX, posY].x, worldTilePos[posX, posY].y), tile.transform.rotation);

                // Every tile starts on its correct cell; only the shuffle moves them apart.
                tiles[count].GetComponent<Tile_Script>().correctPosition = new Vector2(posX, posY);
                tiles[count].GetComponent<Tile_Script>().currentPosition = new Vector2(posX, posY);
                tiles[count].GetComponent<Tile_Script>().ID = count;
                Vector3 newScale = tiles[count].transform.localScale;

                newScale = new Vector3(newScale.x * newSizeX, newScale.y * newSizeY, newScale.z);
                tiles[count].transform.localScale = newScale;

                // Reading materials after assigning tileSwitchMat gives this renderer its own
                // material instance, so the texture offset set below affects only this tile.
                tiles[count].GetComponent<MeshRenderer>().material = tileSwitchMat;
                Material tileMat = tiles[count].GetComponent<MeshRenderer>().materials[0];
                tileMat.mainTexture = GM_Script.instance.texturesFoto[currentTexture];
                // Each tile samples a 1/size square of the photo. For size 4, tile (1, 2) shows u
                // from 0.25 to 0.5 and v from 0.5 to 0.75.
                tileMat.mainTextureScale = new Vector2(1f / size, 1f / size);
                tileMat.mainTextureOffset = new Vector2(1f / size * posX, 1f / size * posY);
                tileMat.SetTexture("_BumpMap", null);
                count++;
            }
        }
        isMoving = false;

        StartCoroutine(shuffle());
    }

    private int FindTileID(Vector2 grid)
    {
        // Linear scan for the tile now sitting on the given cell; returns -1 when none matches.
        for (int i = 0; i < tiles.Length; i++)
        {
            if (tiles[i].GetComponent<Tile_Script>().currentPosition == grid)
            {
                return i;
            }
        }
        return -1;
    }

    private void RandomLongHite()
    {
        do
        {
            // Picks any other tile uniformly. It repeats while the pick equals the first tile, so
            // it needs at least two tiles.
            hitedTileID2 = Random.Range(0, (size * size));
        }
        while (hitedTileID1 == hitedTileID2);
    }

    private void RandomShortHite()
    {
        // Picks a diagonal neighbour: both x and y move by one, and a step off the board is turned
        // back inward. For size 4, tile at (0, 3) with dirX 1 and dirY 0 gives x -1 → 1 and y 4 →
        // 2, so the partner is at (1, 2).
        Vector2 hitPos = tiles[hitedTileID1].GetComponent<Tile_Script>().currentPosition;
        Vector2 hitedPos2 = hitPos;

        int dirX = Random.Range(0, 2);
        int dirY = Random.Range(0, 2);

        if (dirX == 0)
        {
            hitedPos2.x += 1;
        }
        else
        {
            hitedPos2.x -= 1;
        }
        if (hitedPos2.x < 0) hitedPos2.x = 1;
        if (hitedPos2.x >= size) hitedPos2.x = (size - 2);

        if (dirY == 0)
        {
            hitedPos2.y += 1;
        }
        else
        {
            hitedPos2.y -= 1;
        }
        if (hitedPos2.y < 0) hitedPos2.y = 1;
        if (hitedPos2.y >= size) hitedPos2.y = (size - 2);

        // The clamping keeps the cell inside the grid, so a tile is found there.
        hitedTileID2 = FindTileID(hitedPos2);
    }

    private IEnumerator shuffle()
    {
        isShuffle = true;
        speed = 12;
        // The clock stays at zero until the shuffle ends, because FixedUpdate only counts while
        // isShuffle is false.
        timer_txt.GetComponent<TextMesh>().text = "00:00";
        timer_ref_txt.GetComponent<TextMesh>().text = "00:00";
        pressed = false;
        // Waits until a touch begins; Update sets pressed even while shuffling, for exactly this
        // purpose.
        while (!pressed)
        {
            waitingTap = true;
            yield return null;
        }
        waitingTap = false;
        // Grids up to 4 get two passes, larger grids one. Each pass swaps every tile ID once, so
        // size 4 gives 2 × 16 = 32 swaps.
        int steps = (size > 4 ? 1 : 2);
        for (int j = 0; j < steps; j++)
        {
            for (int i = 0; i < (size * size); i++)
            {
                hitedTileID1 = i;

                if (GM_Script.instance.GameMode == 2)
                    RandomLongHite();
                else
                    RandomShortHite();

                // SwapTile sets isMoving before its first yield, so the wait below sees it and the
                // next swap never starts mid-animation.
                StartCoroutine(SwapTile());
                while (isMoving == true)
                {
                    yield return null;
                }
                yield return new WaitForSeconds(.004f);
            }
        }
        // Switches to play speed and clears the counters, so shuffle swaps never count as turns or
        // time.
        speed = 4.5f;
        timer = 0;
        turns = 0;
        isShuffle = false;
        turns_txt.GetComponent<TextMesh>().text = "000";
        turns_ref_txt.GetComponent<TextMesh>().text = "000";
        resultUpdated = false;
    }

    private bool checkCompleted()
    {
        // True only when every tile's current cell equals its correct cell.
        for (int i = 0; i < tiles.Length; i++)
        {
            if (!tiles[i].GetComponent<Tile_Script>().isCorrectPos())
            {
                return false;
            }
        }
        return true;
    }

    private void ChangeTexture(bool now)
    {
        // Steps to the next photo, wrapping to 0 after the last, and stores the index in GM_Script
        // so the next scene load uses it. With now true it also retextures the tiles in place.
        currentTexture++;

        if (currentTexture >= GM_Script.instance.texturesFoto.Length)
        {
            currentTexture = 0;
        }
        GM_Script.instance.UsedTexture[1] = currentTexture;

        if (now == true)
        {
            Texture newTexture = GM_Script.instance.texturesFoto[currentTexture];
            for (int i = 0; i < tiles.Length; i++)
            {
                tiles[i].GetComponent<MeshRenderer>().materials[0].mainTexture = newTexture;
            }
        }
    }

    private IEnumerator SwapTile()
    {
        isMoving = true;

        // The turn count is shown padded to three digits: 7 gives "007" and 42 gives "042". From
        // 1000 on, "---" is shown instead.
        if (!isShuffle)
        {
            turns++;
            string txt_turns;
            if (turns < 10)
            {
                txt_turns = "00" + turns.ToString();
            }
            else if (turns < 100)
            {
                txt_turns = "0" + turns.ToString();
            }
            else
            {
                txt_turns = string.Empty + turns.ToString();
            }

            if (turns < 1000)
            {
                turns_txt.GetComponent<TextMesh>().text = txt_turns;
                turns_ref_txt.GetComponent<TextMesh>().text = txt_turns;
            }
            else
            {
                turns_txt.GetComponent<TextMesh>().text = "---";
                turns_ref_txt.GetComponent<TextMesh>().text = "---";
            }
        }

        Vector2 T1 = tiles[hitedTileID1].GetComponent<Tile_Script>().currentPosition;
        Vector2 T2 = tiles[hitedTileID2].GetComponent<Tile_Script>().currentPosition;

        // The grid cells are swapped before the animation, so checkCompleted already sees the
        // final layout and lastMove can be set for the move about to play.
        tiles[hitedTileID1].GetComponent<Tile_Script>().currentPosition = T2;
        tiles[hitedTileID2].GetComponent<Tile_Script>().currentPosition = T1;

        lastMove = false;
        if (!isShuffle && checkCompleted())
        {
            lastMove = true;
        }

        Vector3 Pos1 = new Vector3(worldTilePos[(int)T1.x, (int)T1.y].x, worldTilePos[(int)T1.x, (int)T1.y].y, -.3f);
        Vector3 Pos2 = new Vector3(worldTilePos[(int)T2.x, (int)T2.y].x, worldTilePos[(int)T2.x, (int)T2.y].y, -.3f);

        Vector3 Center = Vector3.Lerp(Pos1, Pos2, 0.5f);

        // Both end points are taken relative to their midpoint so the curved path can rotate them
        // about it.
        Pos1 -= Center;
        Pos2 -= Center;

        float lerpFactor = 0;
        int path;
        // A squared distance below 3 (1 for a side neighbour, 2 for a diagonal) always takes the
        // straight path; farther swaps pick the straight or the rotating path at random.
        if (((T1.x - T2.x) * (T1.x - T2.x) + (T1.y - T2.y) * (T1.y - T2.y)) < 3)
            path = 0;
        else
            path = Random.Range(0, 2);

        while (lerpFactor < 1)
        {
            // The step uses Time.deltaTime, so lowering timeScale below also slows the animation.
            lerpFactor += speed * Time.deltaTime;
            if (lerpFactor > 1) lerpFactor = 1;

            // Slow motion for the winning swap: timeScale is 0.45 at the start, 0.2 halfway and
            // 0.06 from about 78% on, and it is set back to 1 at the end.
            if (lastMove)
                Time.timeScale = Mathf.Clamp((0.45f - lerpFactor / 2), 0.06f, 1f);

            Vector3 interpolate, interpolate2;
            float sinLerpHalf = Mathf.Sin(lerpFactor * Mathf.PI / 2);
            float sinLerp = Mathf.Sin(lerpFactor * Mathf.PI);
            float cosLerp = Mathf.Cos(lerpFactor * Mathf.PI);

            if (path == 0)
            {
                // The straight path eases out with sin(t·π/2). The first tile's z is offset by up
                // to 0.35 mid-move so the two tiles are not at the same depth as they pass.
                interpolate = Vector3.Lerp(Pos1, Pos2, sinLerpHalf);
                interpolate2 = Vector3.Lerp(Pos2, Pos1, sinLerpHalf);
                interpolate.z -= Mathf.Clamp(sinLerp, 0, 0.7f) / 2;
            }
            else
            {
                // The rotating path turns each offset by angle t·π about the midpoint and shrinks
                // it mid-turn by up to 44% in x and 50% in y. At t = 1 the offset is negated, so
                // each tile lands on the other's cell.
                interpolate = new Vector3(
                    (Pos1.x * cosLerp + Pos1.y * sinLerp) * (-sinLerp * 0.44f + 1),
                    (Pos1.y * cosLerp - Pos1.x * sinLerp) * (-sinLerp * 0.5f + 1),
                    -.3f);

                interpolate2 = new Vector3(
                    (Pos2.x * cosLerp + Pos2.y * sinLerp) * (-sinLerp * 0.44f + 1),
                    (Pos2.y * cosLerp - Pos2.x * sinLerp) * (-sinLerp * 0.5f + 1),
                    -.3f);
            }
            tiles[hitedTileID1].transform.position = interpolate + Center;
            tiles[hitedTileID2].transform.position = interpolate2 + Center;
            yield return null;
        }

        if (!isShuffle)
        {
            tiles[hitedTileID1].GetComponent<AudioSource>().clip = GM_Script.instance.SoundsSwitch[Random.Range(0, GM_Script.instance.SoundsSwitch.Length)];
            tiles[hitedTileID1].GetComponent<AudioSource>().Play();
        }

        // The final placement snaps both tiles to their exact cells at z = 0, which also removes
        // the 0.3 lift from selection.
        tiles[hitedTileID1].transform.position = new Vector3(worldTilePos[(int)T2.x, (int)T2.y].x, worldTilePos[(int)T2.x, (int)T2.y].y, 0);
        tiles[hitedTileID2].transform.position = new Vector3(worldTilePos[(int)T1.x, (int)T1.y].x, worldTilePos[(int)T1.x, (int)T1.y].y, 0);

        hitedTileID1 = hitedTileID2 = -1;

        if (lastMove)
            Time.timeScale = 1;
        isMoving = false;
    }

    private bool IsLongTurn()
    {
        // Game mode 2 allows swaps across the whole board. Other modes allow only the eight
        // surrounding cells, so a move of more than one cell in x or y counts as long.
        if (GM_Script.instance.GameMode == 2)
            return false;

        Vector2 T1 = tiles[hitedTileID1].GetComponent<Tile_Script>().currentPosition;
        Vector2 T2 = tiles[hitedTileID2].GetComponent<Tile_Script>().currentPosition;
        if (Mathf.Abs(T1.x - T2.x) > 1 || Mathf.Abs(T1.y - T2.y) > 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private void CheckHitedDown(GameObject Hited)
    {
        // On a press: an empty selection takes this tile and lifts it 0.3 toward negative z;
        // pressing the selected tile again drops it and clears the selection; otherwise the tile
        // becomes the second pick unless it is too far away. The swap itself starts on release.
        if (hitedTileID1 == -1)
        {
            hitedTileID1 = Hited.GetComponent<Tile_Script>().ID;
            Hited.transform.position = new Vector3(Hited.transform.position.x, Hited.transform.position.y, Hited.transform.position.z - 0.3f);
        }
        else if (hitedTileID1 == Hited.GetComponent<Tile_Script>().ID)
        {
            Hited.transform.position = new Vector3(Hited.transform.position.x, Hited.transform.position.y, 0);
            hitedTileID1 = -1;
            if (!isShuffle)
            {
                Hited.GetComponent<AudioSource>().clip = GM_Script.instance.SoundsDown[Random.Range(0, GM_Script.instance.SoundsDown.Length)];
                Hited.GetComponent<AudioSource>().Play();
            }
        }
        else if (hitedTileID2 == -1)
        {
            // A second pick that is too far is cleared again, so the first tile stays selected and
            // waiting.
            hitedTileID2 = Hited.GetComponent<Tile_Script>().ID;
            if (IsLongTurn())
            {
                hitedTileID2 = -1;
                return;
            }
            Hited.transform.position = new Vector3(Hited.transform.position.x, Hited.transform.position.y, Hited.transform.position.z - 0.3f);
        }
    }

    private bool CheckHitedUp(GameObject Hited)
    {
        // A release off every collider swaps only if both tiles were already chosen.
        if (Hited == null)
        {
            if (hitedTileID1 != -1 && hitedTileID2 != -1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // A release on a different tile while only the first is chosen makes that tile the second,
        // so pressing tile 5 and releasing on tile 6 swaps them in one drag.
        if (hitedTileID1 != -1 && hitedTileID2 == -1 &&
            hitedTileID1 != Hited.GetComponent<Tile_Script>().ID)
        {
            hitedTileID2 = Hited.GetComponent<Tile_Script>().ID;
            if (IsLongTurn())
            {
                hitedTileID2 = -1;
                return false;
            }
            Hited.transform.position = new Vector3(Hited.transform.position.x, Hited.transform.position.y, Hited.transform.position.z - 0.3f);
            return true;
        }

        // Covers a tap-tap selection: after pressing 6 set the second pick, releasing on 6 returns
        // true here.
        return (hitedTileID1 != -1 && hitedTileID2 != -1);
    }

    private void Update()
    {
        // Only a single touch with finger ID 0 is read.
        if (Input.touchCount == 1 && !Pause)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                pressed = true;
            }

            // Tile taps, the hint toggle and the menu button are ignored while shuffling or while
            // a swap animates.
            if (!isShuffle && !isMoving)
            {
                RaycastHit hit;
                Ray ray;

                if (Input.touches[0].phase == TouchPhase.Began && Input.touches[0].fingerId == 0)
                {
                    ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
                    if (Physics.Raycast(ray, out hit))
                    {
                        if (null != hit.collider && hit.collider.tag == "Tile")
                        {
                            CheckHitedDown(hit.collider.gameObject);
                        }

                        if (null != hit.collider && hit.collider.name == "Hint")
                        {
                            // Toggles the full-photo hint overlay that OnGUI draws; while it is
                            // shown, the Menu collider does not open the pause menu.
                            isHintMenu = !isHintMenu;
                        }

                        if (null != hit.collider && !isHintMenu &&
                            hit.collider.name == "Menu")
                        {
                            QuitMenu();
                        }
                    }
                }
                if (Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].fingerId == 0)
                {
                    ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
                    if (Physics.Raycast(ray, out hit))
                    {
                        if (null != hit.collider && hit.collider.tag == "Tile")
                        {
                            if (CheckHitedUp(hit.collider.gameObject))
                            {
                                StartCoroutine(SwapTile());
                            }
                        }
                    }
                    else
                    {
                        if (CheckHitedUp(null))
                        {
                            StartCoroutine(SwapTile());
                        }
                    }
                }
            }
        }

        // Setting isShuffle here stops the clock and input during the celebration and keeps this
        // branch from starting SwitchCompleted twice.
        if (!isMoving && !isShuffle && checkCompleted())
        {
            isShuffle = true;
            StartCoroutine(SwitchCompleted());
        }

        if (isCompleted)
        {
            if (!resultUpdated)
            {
                ImprovedTime = false;
                ImprovedTurns = false;
                resultUpdated = true;
                // Records are per size and photo, with separate tables for game mode 2 and the
                // other modes. Because arrays are references, writing through times and turnsTable
                // updates GM_Script's tables directly.
                int Seconds = Mathf.RoundToInt(timer);
                int[,] times;
                int[,] turnsTable;
                if (GM_Script.instance.GameMode == 2)
                {
                    times = GM_Script.instance.TimePuzzle;
                    turnsTable = GM_Script.instance.TurnsPuzzle;
                }
                else
                {
                    times = GM_Script.instance.TimePuzzleSh;
                    turnsTable = GM_Script.instance.TurnsPuzzleSh;
                }

                // A stored 0 means no record yet; otherwise only a lower value replaces it. For
                // timer 83.6, Seconds is 84, which replaces a stored 90 and sets ImprovedTime.
                if (times[size - 3, currentTexture] == 0)
                {
                    times[size - 3, currentTexture] = Seconds;
                    ImprovedTime = true;
                }
                else if (times[size - 3, currentTexture] > Seconds)
                {
                    times[size - 3, currentTexture] = Seconds;
                    ImprovedTime = true;
                }

                if (turnsTable[size - 3, currentTexture] == 0)
                {
                    turnsTable[size - 3, currentTexture] = turns;
                    ImprovedTurns = true;
                }
                else if (turnsTable[size - 3, currentTexture] > turns)
                {
                    turnsTable[size - 3, currentTexture] = turns;
                    ImprovedTurns = true;
                }

                // The leaderboard receives the exact time in milliseconds, not the rounded
                // seconds.
                GM_Script.instance.UpdateLeaderBoards((long)(timer * 1000), turns);
                if (ImprovedTime || ImprovedTurns)
                {
                    StartCoroutine(FlashResult());
                }
            }

            if (Quit == true)
            {
                // Advances to the next photo before saving, then fades out and loads the menu
                // after the fade clip's length. Clearing isCompleted hides the result GUI and
                // stops this branch from repeating.
                ChangeTexture(false);
                GM_Script.instance.SaveOptions();
                isCompleted = false;
                FadeContoler.SetBool("FadeOut", true);
                Invoke("LoadMainMenu", clipFade.length);
            }

            if (Restart == true || NextFoto == true)
            {
                isCompleted = false;

                // Both buttons reload the Switch scene; Next Photo first advances the photo index
                // that Start reads.
                if (NextFoto == true)
                {
                    ChangeTexture(false);
                }
                GM_Script.instance.SaveOptions();
                AdMob.HideDestroyBanner();
                SceneManager.LoadScene("Switch");
            }
        }


        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape opens the pause menu, or quits through ClickQuit if it is already open, but
            // only during normal play.
            if (!isCompleted && !isHintMenu && !isShuffle && !lastMove)
            {
                if (!Pause)
                {
                    QuitMenu();
                }
                else
                {
                    ClickQuit();
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Menu))
        {
            if (!isCompleted && !waitingTap && !Pause && !isShuffle && !lastMove)
            {
                isHintMenu = !isHintMenu;
            }
        }
    }

    private void ShowIntertitial()
    {
        // Requests an ad only when GM_Script's InterstitialTimer has run out and the previous call
        // did not request one. Any other call clears the flag, so with the timer run out calls
        // alternate between request and skip.
        if (GM_Script.instance.InterstitialTimer <= 0 && !GM_Script.instance.InterstitialPrevShown)
        {
            AdMob.RequestInterstitial();
            GM_Script.instance.InterstitialPrevShown = true;
        }
        else
        {
            GM_Script.instance.InterstitialPrevShown = false;
        }
    }

    private IEnumerator SwitchCompleted()
    {
        // The original shininess and brightness are read from tile 0 and restored on every tile,
        // so all tiles are taken to start with the same values.
        Material tileMat = tiles[0].GetComponent<MeshRenderer>().materials[0];
        float shiness = tileMat.GetFloat("_Shininess");
        float bright = tileMat.GetFloat("_Bright");

        // Highlights tiles one at a time in ID order, each for about 0.052 s plus two frames, then
        // waits 1.5 s, tries an interstitial and waits 0.9 s before showing the results.
        for (int i = 0; i < tiles.Length; i++)
        {
            tileMat = tiles[i].GetComponent<MeshRenderer>().materials[0];
            tileMat.SetFloat("_Shininess", .07f);
            tileMat.SetFloat("_Bright", 1.1f);
            yield return new WaitForSeconds(0.052f);

            yield return null;
            tileMat.SetFloat("_Shininess", shiness);
            tileMat.SetFloat("_Bright", bright);
            yield return null;
        }
        yield return new WaitForSeconds(1.5f);
        ShowIntertitial();
        yield return new WaitForSeconds(.9f);
        isCompleted = true;
    }

    private IEnumerator FlashResult()
    {
        // Eight blinks of 0.2 s dim and 0.6 s lit, about 6.4 s in all, ending on the active
        // colours.
        for (int i = 0; i < 8; i++)
        {
            if (ImprovedTurns)
            {
                turns_txt.GetComponent<TextMesh>().color = InActiveTxt;
                turns_ref_txt.GetComponent<TextMesh>().color = InActiveTxtRef;
            }
            if (ImprovedTime)
            {
                timer_txt.GetComponent<TextMesh>().color = InActiveTxt;
                timer_ref_txt.GetComponent<TextMesh>().color = InActiveTxtRef;
            }
            yield return new WaitForSeconds(.2f);

            if (ImprovedTurns)
            {
                turns_txt.GetComponent<TextMesh>().color = ActiveTxt;
                turns_ref_txt.GetComponent<TextMesh>().color = ActiveTxtRef;
            }
            if (ImprovedTime)
            {
                timer_txt.GetComponent<TextMesh>().color = ActiveTxt;
                timer_ref_txt.GetComponent<TextMesh>().color = ActiveTxtRef;
            }
            yield return new WaitForSeconds(.6f);
        }
    }

    private void LoadMainMenu()
    {
        AdMob.HideDestroyBanner();
        SceneManager.LoadScene("Menu");
    }

    private void OnGUI()
    {
        if (isCompleted && !Pause)
        {
            // The photo is drawn as a square as wide as the screen and centred vertically; the
            // three buttons sit just below it, one per third of the width. On a 1080×1920 screen
            // the image starts at y 420 and the buttons at 1504.
            GUI.DrawTexture(new Rect(0, (Screen.height - Screen.width) / 2, Screen.width, Screen.width), GM_Script.instance.texturesFoto[currentTexture]);

            int top = ((Screen.height - Screen.width) / 2 + Screen.width + 4);
            GUIStyle sty = new GUIStyle(GUI.skin.button);
            sty.fontSize = Screen.height / 30;
            sty.normal.textColor = Color.cyan;
            if (GUI.Button(new Rect(2, top, Screen.width / 3 - 4, Screen.height / 13), "Play Again", sty))
            {
                Restart = true;
            }

            if (GUI.Button(new Rect(Screen.width / 3 + 1, top, Screen.width / 3 - 4, Screen.height / 13), "Next Photo", sty))
            {
                NextFoto = true;
            }

            if (GUI.Button(new Rect(Screen.width / 3 * 2 + 1, top, Screen.width / 3 - 4, Screen.height / 13), "Main Menu", sty))
            {
                Quit = true;
            }
        }

        if (waitingTap && !Pause)
        {
            GUIStyle waitSty = new GUIStyle(GUI.skin.button);
            waitSty.fontSize = Screen.height / 30;
            waitSty.normal.textColor = Color.cyan;

            int top = ((Screen.height - Screen.width) / 2 + Screen.width + 6);
            // Centres the label: its left edge is half a label width (width/3.2) left of the
            // screen centre.
            int leftTxt = Screen.width / 2 - (int)(Screen.width / 3.2f);
            int width = (int)(Screen.width / 1.6f);
            GUI.Label(new Rect(leftTxt, top, width, Screen.height / 12), "Tap Screen", waitSty);
        }

        if (isHintMenu && !isCompleted && !waitingTap)
        {
            GUI.DrawTexture(new Rect(0, (Screen.height - Screen.width) / 2, Screen.width, Screen.width), GM_Script.instance.texturesFoto[currentTexture]);
        }
    }

    private void QuitMenu()
    {
        // Pauses input, the clock and the GUI overlays, then shows the menu canvas with its
        // sliders set to the stored volumes.
        Pause = true;
        MenuQuit.GetComponent<Canvas>().enabled = true;
        UpdateSliders();
        MenuQuitContoler.SetBool("Show", true);
    }

    private void UpdateSliders()
    {
        MusicVol.value = GM_Script.instance.MusicVolume;
        SoundVol.value = GM_Script.instance.SoundVolume;
    }

    public void SetMusic(float value)
    {
        // Slider callbacks. The raw slider value goes straight to the mixer's exposed parameter
        // and is saved at once.
        OnSoundChanged(value, true);
    }

    public void SetSound(float value)
    {
        OnSoundChanged(value, false);
    }

    private void OnSoundChanged(float value, bool music)
    {
        if (music)
        {
            GM_Script.instance.MusicVolume = value;
            MainMixer.SetFloat("MusicVol", value);
        }
        else
        {
            GM_Script.instance.SoundVolume = value;
            MainMixer.SetFloat("SoundVol", value);
        }

        GM_Script.instance.SaveOptions();
    }

    public void ClickResume()
    {
        // Plays the hide animation and unpauses only after the clip length, so input stays blocked
        // while the menu slides away.
        MenuQuitContoler.SetBool("Show", false);
        Invoke("DeactivateMenu", clip.length);
    }

    public void ClickQuit()
    {
        // Reports the elapsed time in milliseconds and the turns, then leaves through the hide
        // animation, a fade and the menu load. Pause stays set, so the clock stays stopped.
        GM_Script.instance.UpdateAchievements((long)(timer * 1000), turns);

        ShowIntertitial();

        MenuQuitContoler.SetBool("Show", false);
        Invoke("DeactivateMenuAndQuit", clip.length);
    }

    public void ClickBoardTextureLeft()
    {
        int value = GM_Script.instance.UsedTextureBoard;
        // Steps backward through the board textures with wrap-around: with three textures, 0 goes
        // to 2. The choice is saved and applied at once.
        value--;
        if (value < 0)
        {
            value = GM_Script.instance.texturesTile.Length - 1;
        }

        GM_Script.instance.UsedTextureBoard = value;
        GM_Script.instance.SaveOptions();
        SetBoardTexture();
    }

    public void ClickBoardTextureRight()
    {
        int value = GM_Script.instance.UsedTextureBoard;
        // Steps forward with wrap-around: with three textures, 2 goes to 0.
        value++;
        if (value >= GM_Script.instance.texturesTile.Length)
        {
            value = 0;
        }

        GM_Script.instance.UsedTextureBoard = value;
        GM_Script.instance.SaveOptions();
        SetBoardTexture();
    }

    private void DeactivateMenu()
    {
        MenuQuit.GetComponent<Canvas>().enabled = false;
        Pause = false;
    }

    private void DeactivateMenuAndQuit()
    {
        MenuQuit.GetComponent<Canvas>().enabled = false;
        FadeContoler.SetBool("FadeOut", true);
        Invoke("LoadMainMenu", clipFade.length);
    }

    private void FixedUpdate()
    {
        if (!isShuffle && !Pause)
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed step. The display is mm:ss of the
            // rounded time, so 125.4 s shows "02:05"; from one hour on, "88:88" is shown.
            timer += Time.deltaTime;
            int Seconds = Mathf.RoundToInt(timer);
            string minutes = string.Empty + Seconds / 60;
            if (minutes.Length == 1)
            {
                minutes = "0" + minutes;
            }
            string seconds = string.Empty + Seconds % 60;
            if (seconds.Length == 1)
            {
                seconds = "0" + seconds;
            }
            if (Seconds < 3600)
            {
                timer_txt.GetComponent<TextMesh>().text = minutes + ":" + seconds;
                timer_ref_txt.GetComponent<TextMesh>().text = minutes + ":" + seconds;
            }
            else
            {
                timer_txt.GetComponent<TextMesh>().text = "88:88";
                timer_ref_txt.GetComponent<TextMesh>().text = "88:88";
            }
        }
    }
}
