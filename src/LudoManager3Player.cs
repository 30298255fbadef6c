/*
 * Runs a three-colour Ludo board where pieces 0-3 are yellow, 4-7 green and 8-11 red. Start builds
 * a 70-entry list of tile centres, and each piece's location is an index into it, with -1, 25 and
 * 12 as the yard values for yellow, green and red. Play or CPU picks a piece and calls that
 * piece's move method, which checks the dice state kept in static fields of ShuffleDice3Player and
 * starts the Move coroutine. Move walks the piece tile by tile, then resolves captures and shared
 * tiles, marks the spent die, and either closes the turn through Aftermove or leaves the choice
 * open through CheckAutomove. The turn passes Yellow, Red, Green through static flags, skipping
 * colours that have finished, and Gameover ends the match once two colours have all four pieces on
 * their last tile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The turn, active and escape flags are static, so they outlive this object; OnDestroy puts them
/// back so a newly loaded board does not start mid-turn or with colours already finished.
/// </summary>
public class LudoManager3Player : MonoBehaviour
{
    /// <summary>
    /// The twelve pieces, split by colour into index ranges 0-3, 4-7 and 8-11; location, origin,
    /// the collider helpers and every per-piece check follow this split. Start reads entries 0 to
    /// 11, so the list needs at least twelve.
    /// </summary>
    public List<GameObject> Pieces = new List<GameObject>();
    /// <summary>
    /// Start appends the sprites of piece 0 and piece 4 here; because the list is static, it is
    /// appended to on each Start rather than replaced.
    /// </summary>
    public static List<Sprite> PiecesSprite=new List<Sprite>();
    /// <summary>
    /// The active flags mark colours that have not finished; Gameover clears one when all four of
    /// that colour's pieces are on their last tile, and ChangeOnGameOver skips inactive colours
    /// when the turn passes.
    /// </summary>
    public static bool isGreenActive=true;
    /// <summary>
    /// Changeturn raises the next flag before clearing the current one, and every turn check in
    /// this class is an if-else chain testing yellow, then green or red, so only the first set flag
    /// is ever acted on.
    /// </summary>
    public static bool isYellowTurn = true;
    public static bool isGreenTurn = false;
    public static bool isRedTurn = false;
    /// <summary>
    /// Toggled by the escape key in Update; while it is true the dice collider is off and the quite
    /// image is shown.
    /// </summary>
    public static bool EscapeFlag = false;//for Exit Utility
    /// <summary>
    /// Cell under the mouse, set by UpdateSelection from the truncated hit point; -1 on both means
    /// the pointer is not over the LudoPlane layer, and DrawLudoBoard then draws no mark.
    /// </summary>
    private int selectionX = -1;
    private int selectionY = -1;
    private const float TILE_SIZE = 1f;
    private const float TILE_OFFSET = .5f;
    /// <summary>
    /// Scratch vector reused by DrawLudoBoard for the start of each grid line.
    /// </summary>
    private Vector3 start;
    /// <summary>
    /// Colours that have finished. Each colour adds at most one, because Gameover clears its active
    /// flag in the same step as the increment.
    /// </summary>
    private int finishedColours=0;

    /// <summary>
    /// Tile centres filled by Start: indices 0-51 form the shared loop, 52-57 are yellow's final
    /// column, 58-63 green's and 64-69 red's. A piece with location n is walked to path[n].
    /// </summary>
    public List<Vector3> path;
    /// <summary>
    /// Yard positions, captured from where the pieces stand in the scene when Start runs; the
    /// athome checks and TowardsHome both read them.
    /// </summary>
    public List<Vector3> origin;
    /// <summary>
    /// Per-piece index into path. The yard values -1, 25 and 12 are set so that one step forward
    /// lands on each colour's entry tile: path[0] for yellow, path[26] for green and path[13] for
    /// red.
    /// </summary>
    public List<int> location;
    /// <summary>
    /// Candidate list used only by CPU. It holds 0-3 as a piece number within the current colour,
    /// not an index into Pieces, so for red a 0 means Red1Move, which moves piece 8.
    /// </summary>
    public List<int> valid = new List<int>();
    /// <summary>
    /// Used for every grid-to-world lookup: GetTileCenter when building path and for the final
    /// tiles, and the per-piece Get…Position calls when pieces share a tile.
    /// </summary>
    private TilePosition tilePosition = new TilePosition();
    

    /// <summary>
    /// Prefab that Gameover instantiates when the match ends.
    /// </summary>
    public GameObject gameover;
    /// <summary>
    /// Static image looked up by name in Start; Update shows or hides it as EscapeFlag flips.
    /// </summary>
    public static Image quite;
    public static bool isYellowActive;
    public static bool isRedActive;
    /// <summary>
    /// Statics keep their values after this object is destroyed, so every flag is set back to its
    /// starting value here: yellow to move, all three colours active, escape off.
    /// </summary>
    void OnDestroy()
    {
            isYellowTurn = true;
            isRedTurn = false;
            isGreenTurn = false;
            isYellowActive = true;
            isRedActive = true;
            isGreenActive = true;
            EscapeFlag = false;
    }

    /// <summary>
    /// Setup order matters: the yard positions in origin are read from the pieces' current
    /// transforms, so this must run before any piece has moved.
    /// </summary>
    void Start()
    {
        isYellowActive = true;
        isRedActive = true;
        isGreenActive = true;
        // GameObject.Find only returns active objects, so the object named Image has to be active
        // when the scene loads; it is hidden right after being found.
        quite = GameObject.Find("Image").GetComponent<Image>();
        quite.gameObject.SetActive(false);

        // Player names come from the static fields of PlayerName and are written into the Text
        // components tagged P1Name to P3Name.
        GameObject.FindGameObjectWithTag("P1Name").GetComponent<Text>().text = PlayerName.p1;
        GameObject.FindGameObjectWithTag("P2Name").GetComponent<Text>().text = PlayerName.p2;
        GameObject.FindGameObjectWithTag("P3Name").GetComponent<Text>().text = PlayerName.p3;
        // The shared loop begins on yellow's entry tile (8,13) and holds 52 tiles, so entries up
        // to line index 51 are the loop; in this order green's entry (6,1) lands at index 26 and
        // red's entry (13,6) at index 13.
        path.Add(tilePosition.GetTileCenter(8,13));
        path.Add(tilePosition.GetTileCenter(8,12));
        path.Add(tilePosition.GetTileCenter(8,11));
        path.Add(tilePosition.GetTileCenter(8,10));
        path.Add(tilePosition.GetTileCenter(8,9));
        path.Add(tilePosition.GetTileCenter(9,8));
        path.Add(tilePosition.GetTileCenter(10,8));
        path.Add(tilePosition.GetTileCenter(11,8));
        path.Add(tilePosition.GetTileCenter(12,8));
        path.Add(tilePosition.GetTileCenter(13,8));
        path.Add(tilePosition.GetTileCenter(14,8));
        path.Add(tilePosition.GetTileCenter(14,7));
        path.Add(tilePosition.GetTileCenter(14,6));
        path.Add(tilePosition.GetTileCenter(13,6));
        path.Add(tilePosition.GetTileCenter(12,6));
        path.Add(tilePosition.GetTileCenter(11,6));
        path.Add(tilePosition.GetTileCenter(10,6));
        path.Add(tilePosition.GetTileCenter(9,6));
        path.Add(tilePosition.GetTileCenter(8,5));
        path.Add(tilePosition.GetTileCenter(8,4));
        path.Add(tilePosition.GetTileCenter(8,3));
        path.Add(tilePosition.GetTileCenter(8,2));
        path.Add(tilePosition.GetTileCenter(8,1));
        path.Add(tilePosition.GetTileCenter(8,0));
        path.Add(tilePosition.GetTileCenter(7,0));
        path.Add(tilePosition.GetTileCenter(6,0));
        path.Add(tilePosition.GetTileCenter(6,1));
        path.Add(tilePosition.GetTileCenter(6,2));
        path.Add(tilePosition.GetTileCenter(6,3));
        path.Add(tilePosition.GetTileCenter(6,4));
        path.Add(tilePosition.GetTileCenter(6,5));
        path.Add(tilePosition.GetTileCenter(5,6));
        path.Add(tilePosition.GetTileCenter(4,6));
        path.Add(tilePosition.GetTileCenter(3,6));
        path.Add(tilePosition.GetTileCenter(2,6));
        path.Add(tilePosition.GetTileCenter(1,6));
        path.Add(tilePosition.GetTileCenter(0,6));
        path.Add(tilePosition.GetTileCenter(0,7));
        path.Add(tilePosition.GetTileCenter(0,8));
        path.Add(tilePosition.GetTileCenter(1,8));
        path.Add(tilePosition.GetTileCenter(2,8));
        path.Add(tilePosition.GetTileCenter(3,8));
        path.Add(tilePosition.GetTileCenter(4,8));
        path.Add(tilePosition.GetTileCenter(5,8));
        path.Add(tilePosition.GetTileCenter(6,9));
        path.Add(tilePosition.GetTileCenter(6,10));
        path.Add(tilePosition.GetTileCenter(6,11));
        path.Add(tilePosition.GetTileCenter(6,12));
        path.Add(tilePosition.GetTileCenter(6,13));
        path.Add(tilePosition.GetTileCenter(6,14));
        path.Add(tilePosition.GetTileCenter(7,14));
        path.Add(tilePosition.GetTileCenter(8,14));
        // Yellow's final column, indices 52-57, ending on (7,8), the same tile SendToDestination
        // uses for a yellow piece.
        path.Add(tilePosition.GetTileCenter(7,13));
        path.Add(tilePosition.GetTileCenter(7,12));
        path.Add(tilePosition.GetTileCenter(7,11));
        path.Add(tilePosition.GetTileCenter(7,10));
        path.Add(tilePosition.GetTileCenter(7,9));
        path.Add(tilePosition.GetTileCenter(7,8));
        // Green's final column, indices 58-63, ending on (7,6), which SendToDestination also uses
        // for green.
        path.Add(tilePosition.GetTileCenter(7,1));
        path.Add(tilePosition.GetTileCenter(7,2));
        path.Add(tilePosition.GetTileCenter(7,3));
        path.Add(tilePosition.GetTileCenter(7,4));
        path.Add(tilePosition.GetTileCenter(7,5));
        path.Add(tilePosition.GetTileCenter(7,6));

        // Red's final column, indices 64-69, ending on (8,7), matching SendToDestination for red.
        path.Add(tilePosition.GetTileCenter(13,7));
        path.Add(tilePosition.GetTileCenter(12,7));
        path.Add(tilePosition.GetTileCenter(11,7));
        path.Add(tilePosition.GetTileCenter(10,7));
        path.Add(tilePosition.GetTileCenter(9,7));
        path.Add(tilePosition.GetTileCenter(8,7));
        // Saves the twelve yard positions before anything moves; a piece later counts as in its
        // yard only when its transform matches the saved spot.
        for (int x = 0; x < 12; x++)
        {
           origin.Add(Pieces[x].transform.position);

        }
        // Yellow pieces start at -1, so their first step gives location 0, the first tile of path.
        for (int x = 0; x < 4; x++)
        {
            location.Add(-1);
        }
        // Green pieces start at 25; one step gives 26, green's entry tile.
        for (int x = 4; x < 8; x++)
        {
            location.Add(25);
        }
        // Red pieces start at 12; one step gives 13, red's entry tile.
        for (int x = 8; x < 12; x++)
        {
            location.Add(12);
        }
        // No piece can be clicked until Aftermove or the end of a Move enables the current
        // colour's colliders.
        for (int x = 0; x < 12; x++)
        {
            Pieces[x].GetComponent<BoxCollider>().enabled = false;
        }

        // Only the sprites of piece 0 and piece 4 are stored.
        PiecesSprite.Add(Pieces[0].GetComponent<SpriteRenderer>().sprite);
        PiecesSprite.Add(Pieces[4].GetComponent<SpriteRenderer>().sprite);

    }

    /// <summary>
    /// Raises the turn flag of the next active colour in the order Yellow, Red, Green, falling
    /// through to the one after when the next colour has finished. It identifies the current player
    /// from the flag that is still set, so Changeturn must call it before clearing that flag. If
    /// neither other colour is active, no flag is raised.
    /// </summary>
    private static void ChangeOnGameOver()
    {
        if (isYellowTurn)
        {
             Debug.Log("In Yellow");
            if (isRedActive)
            {
                isRedTurn = true;

            }
            else if (isGreenActive)
            {
                isGreenTurn = true;
            }


        }
        else if (isRedTurn)
        {
            Debug.Log("In Red");
            if (isGreenActive)
            {
                isGreenTurn = true;
            }
            else if (isYellowActive)
            {
                isYellowTurn = true;
            }
        }
        else if (isGreenTurn)
        {
            if (isYellowActive)
            {
                isYellowTurn = true;
            }
            else if (isRedActive)
            {
                isRedTurn = true;
            }
        }
    }
    /// <summary>
    /// Checks all three colours on every call; since each increment also clears the colour's active
    /// flag, a colour that stays finished is counted once however often this runs.
    /// </summary>
    private void Gameover()
    {
      
     
        // A colour finishes when all four of its pieces have location equal to its last column
        // index.
        if (AllYellowatdest() && isYellowActive)
        {
            finishedColours++;
            isYellowActive = false;

        }
        if (AllGreenatdest() && isGreenActive)
        {
            finishedColours++;
            isGreenActive = false;

        }
        if (AllRedatdest() && isRedActive)
        {
            finishedColours++;
            isRedActive = false;

        }

        // With three colours, two finished means only one player is left, so the end screen is
        // spawned and the board frozen.
        if (finishedColours == 2)
        {
           // Placed at (7.5, 0, 7.5), the centre of the 15 by 15 grid drawn by DrawLudoBoard,
           // turned 90 degrees about x like the pieces and dice.
           Instantiate(gameover, new Vector3(7.5f, 0, 7.5f), Quaternion.Euler(90, 0, 0));
           freezAlll();
        }
    }
    /// <summary>
    /// Disables the colliders of all twelve pieces and the main dice so no further clicks reach the
    /// board, then calls AdsManager.Show.
    /// </summary>
    public void freezAlll()
    {
        DeactiveGreen();
        DeactiveRed();
        DeactiveYellow();
        ShuffleDice3Player.dise.GetComponent<BoxCollider>().enabled = false;
        AdsManager.Show();
    }

    /// <summary>
    /// Plays a move for the current colour from the dice state; nothing happens while mainvalue is
    /// -1, meaning no roll is pending. In most branches a move is made only when exactly one
    /// candidate piece is found. The random pick is used only when a 5 is among the dice and no
    /// track piece can use any roll, choosing among yard pieces and track pieces that fit
    /// mainvalue.
    /// </summary>
    public void CPU()
    {
        if (ShuffleDice3Player.mainvalue!=-1)
        {
            valid.Clear();
            if (isYellowTurn)
            {
                // A 5 on either die is what the move methods require for taking a piece out of the
                // yard.
                if (ShuffleDice3Player.value == 5 || ShuffleDice3Player.value2 == 5)
                {
                    // True when at least one yellow piece on the track and not finished has some
                    // pending roll below its remaining distance, so it can move with at least one
                    // of mainvalue, value or value2.
                    if (!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0)
                        || !Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1)
                        || !Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2)
                        || !Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3)
                        )
                    {
                        valid.Clear();
                        // Counts a track piece only when it fits mainvalue and no yellow piece is
                        // in the yard; with any piece in the yard this list stays empty and
                        // nothing is played.
                        if (!Yellow1athome() && !Yellow1atdest() && !ManualValidMoveYellow(location[0], 0) && !Yellow1athome() && !Yellow2athome() && !Yellow3athome() && !Yellow4athome())
                        {
                            valid.Add(0);
                        }
                        if (!Yellow2athome() && !Yellow2atdest() && !ManualValidMoveYellow(location[1], 1) && !Yellow1athome() && !Yellow2athome() && !Yellow3athome() && !Yellow4athome())
                        {
                            valid.Add(1);
                        }
                        if (!Yellow3athome() && !Yellow3atdest() && !ManualValidMoveYellow(location[2], 2) && !Yellow1athome() && !Yellow2athome() && !Yellow3athome() && !Yellow4athome())
                        {
                            valid.Add(2);
                        }
                        if (!Yellow4athome() && !Yellow4atdest() && !ManualValidMoveYellow(location[3], 3) && !Yellow1athome() && !Yellow2athome() && !Yellow3athome() && !Yellow4athome())
                        {
                            valid.Add(3);
                        }
                        // Only an unambiguous move is played automatically; with two or more
                        // candidates nothing happens in this branch.
                        if (valid.Count == 1)
                        {
                            if (valid[0] == 0)
                            {
                                Yellow1Move();
                            }
                            else if (valid[0] == 1)
                            {
                                Yellow2Move();
                            }
                            else if (valid[0] == 2)
                            {
                                Yellow3Move();
                            }
                            else if (valid[0] == 3)
                            {
                                Yellow4Move();
                            }
                        }
                    }
                    else
                    {
                        // Reached when no track piece can use any roll, so taking a piece out of
                        // the yard is the main option.
                        if (AllYellowathome())
                        {
                            valid.Add(0);
                            valid.Add(1);
                            valid.Add(2);
                            valid.Add(3);
                        }
                        else if (Yellow1athome() || Yellow2athome() || Yellow3athome() || Yellow4athome())
                        {
                            // Yard pieces and track pieces fitting mainvalue are both candidates;
                            // the yard and track tests exclude each other, so no piece is added
                            // twice.
                            if (Yellow1athome())
                            {
                                valid.Add(0);
                            }
                            if (Yellow2athome())
                            {
                                valid.Add(1);
                            }
                            if (Yellow3athome())
                            {
                                valid.Add(2);
                            }
                            if (Yellow4athome())
                            {
                                valid.Add(3);
                            }
                            if (!Yellow1athome() && !Yellow1atdest() && !ManualValidMoveYellow(location[0], 0))
                            {
                                valid.Add(0);
                            }
                            if (!Yellow2athome() && !Yellow2atdest() && !ManualValidMoveYellow(location[1], 1))
                            {
                                valid.Add(1);
                            }
                            if (!Yellow3athome() && !Yellow3atdest() && !ManualValidMoveYellow(location[2], 2))
                            {
                                valid.Add(2);
                            }
                            if (!Yellow4athome() && !Yellow4atdest() && !ManualValidMoveYellow(location[3], 3))
                            {
                                valid.Add(3);
                            }

                        }
                        // valid can be empty here when no yellow piece is in the yard and none
                        // fits, in which case nothing is played.
                        if (valid.Count > 0)
                        {
                            // Index into valid from ShuffleDice3Player.Genrandom with the list
                            // size as the upper bound; the chosen entry is mapped to a move method
                            // below.
                            int index = ShuffleDice3Player.Genrandom(0, valid.Count);
                            if (valid[index] == 0)
                            {
                                Yellow1Move();
                            }
                            else if (valid[index] == 1)
                            {
                                Yellow2Move();
                            }
                            else if (valid[index] == 2)
                            {
                                Yellow3Move();
                            }
                            else if (valid[index] == 3)
                            {
                                Yellow4Move();
                            }
                        }
                    }
                }
                else
                {

                    // Without a 5 no yard piece can enter, so a colour with every piece in the
                    // yard has no candidates.
                    if (AllYellowathome())
                    {
                        valid.Clear();
                    }
                    else
                    {
                        // Only pieces on the track and not yet finished are considered.
                        if (!Yellow1athome() && !Yellow1atdest())
                        {
                            // Adds the piece when it fits mainvalue alone or some single die; both
                            // checks return false when a roll is short enough for the tiles left.
                            if (!ManualValidMoveYellow(location[0], 0) || !ValidMoveYellow(location[0], 0))
                            {
                                valid.Add(0);
                            }
                        }
                        if (!Yellow2athome() && !Yellow2atdest())
                        {
                            if (!ManualValidMoveYellow(location[1], 1) || !ValidMoveYellow(location[1], 1))
                            {
                                valid.Add(1);
                            }
                        }
                        if (!Yellow3athome() && !Yellow3atdest())
                        {
                            if (!ManualValidMoveYellow(location[2], 2) || !ValidMoveYellow(location[2], 2))
                            {
                                valid.Add(2);
                            }
                        }
                        if (!Yellow4athome() && !Yellow4atdest())
                        {
                            if (!ManualValidMoveYellow(location[3], 3) || !ValidMoveYellow(location[3], 3))
                            {
                                valid.Add(3);
                            }
                        }
                    }

                    // A single candidate is played; several candidates are left for the player to
                    // choose.
                    if (valid.Count == 1)
                    {
                        if (valid[0] == 0)
                        {
                            Yellow1Move();
                        }
                        else if (valid[0] == 1)
                        {
                            Yellow2Move();
                        }
                        else if (valid[0] == 2)
                        {
                            Yellow3Move();
                        }
                        else if (valid[0] == 3)
                        {
                            Yellow4Move();
                        }
                    }
                }
            }
            else if (isRedTurn)
            {
                // Same selection as yellow, using red pieces 8-11 and red's distance checks; valid
                // still stores 0-3, mapped to Red1Move to Red4Move.
                if (ShuffleDice3Player.value == 5 || ShuffleDice3Player.value2 == 5)
                {
                    // True when some red track piece can use at least one pending roll.
                    if (!Red1athome() && !Red1atdest() && !ValidMoveRed(location[8], 8)
                        || !Red2athome() && !Red2atdest() && !ValidMoveRed(location[9], 9)
                        || !Red3athome() && !Red3atdest() && !ValidMoveRed(location[10], 10)
                        || !Red4athome() && !Red4atdest() && !ValidMoveRed(location[11], 11)
                        )
                    {
                        valid.Clear();
                        // Counts red track pieces fitting mainvalue, only when no red piece is in
                        // the yard.
                        if (!Red1athome() && !Red1atdest() && !ManualValidMoveRed(location[8], 8) && !Red1athome() && !Red2athome() && !Red3athome() && !Red4athome())
                        {
                            valid.Add(0);
                        }
                        if (!Red2athome() && !Red2atdest() && !ManualValidMoveRed(location[9], 9) && !Red1athome() && !Red2athome() && !Red3athome() && !Red4athome())
                        {
                            valid.Add(1);
                        }
                        if (!Red3athome() && !Red3atdest() && !ManualValidMoveRed(location[10], 10) && !Red1athome() && !Red2athome() && !Red3athome() && !Red4athome())
                        {
                            valid.Add(2);
                        }
                        if (!Red4athome() && !Red4atdest() && !ManualValidMoveRed(location[11], 11) && !Red1athome() && !Red2athome() && !Red3athome() && !Red4athome())
                        {
                            valid.Add(3);
                        }
                        if (valid.Count == 1)
                        {
                            if (valid[0] == 0)
                            {
                                Red1Move();
                            }
                            else if (valid[0] == 1)
                            {
                                Red2Move();
                            }
                            else if (valid[0] == 2)
                            {
                                Red3Move();
                            }
                            else if (valid[0] == 3)
                            {
                                Red4Move();
                            }
                        }
                    }
                    else
                    {
                        // No red track piece can use any roll, so yard pieces become candidates
                        // alongside track pieces fitting mainvalue.
                        if (AllRedathome())
                        {
                            valid.Add(0);
                            valid.Add(1);
                            valid.Add(2);
                            valid.Add(3);
                        }
                        else if (Red1athome() || Red2athome() || Red3athome() || Red4athome())
                        {
                            if (Red1athome())
                            {
                                valid.Add(0);
                            }
                            if (Red2athome())
                            {
                                valid.Add(1);
                            }
                            if (Red3athome())
                            {
                                valid.Add(2);
                            }
                            if (Red4athome())
                            {
                                valid.Add(3);
                            }
                            if (!Red1athome() && !Red1atdest() && !ManualValidMoveRed(location[8], 8))
                            {
                                valid.Add(0);
                            }
                            if (!Red2athome() && !Red2atdest() && !ManualValidMoveRed(location[9], 9))
                            {
                                valid.Add(1);
                            }
                            if (!Red3athome() && !Red3atdest() && !ManualValidMoveRed(location[10], 10))
                            {
                                valid.Add(2);
                            }
                            if (!Red4athome() && !Red4atdest() && !ManualValidMoveRed(location[11], 11))
                            {
                                valid.Add(3);
                            }

                        }
                        if (valid.Count > 0)
                        {
                            int index = ShuffleDice3Player.Genrandom(0, valid.Count);
                            if (valid[index] == 0)
                            {
                                Red1Move();
                            }
                            else if (valid[index] == 1)
                            {
                                Red2Move();
                            }
                            else if (valid[index] == 2)
                            {
                                Red3Move();
                            }
                            else if (valid[index] == 3)
                            {
                                Red4Move();
                            }
                        }
                    }
                }
                else
                {

                    // Without a 5 an all-yard red colour has no candidates.
                    if (AllRedathome())
                    {
                        valid.Clear();
                    }
                    else
                    {
                        if (!Red1athome() && !Red1atdest())
                        {
                            // Red piece 8 qualifies if either mainvalue or some single die fits
                            // its remaining distance.
                            if (!ManualValidMoveRed(location[8], 8) || !ValidMoveRed(location[8], 8))
                            {
                                valid.Add(0);
                            }
                        }
                        if (!Red2athome() && !Red2atdest())
                        {
                            if (!ManualValidMoveRed(location[9], 9) || !ValidMoveRed(location[9], 9))
                            {
                                valid.Add(1);
                            }
                        }
                        if (!Red3athome() && !Red3atdest())
                        {
                            if (!ManualValidMoveRed(location[10], 10) || !ValidMoveRed(location[10], 10))
                            {
                                valid.Add(2);
                            }
                        }
                        if (!Red4athome() && !Red4atdest())
                        {
                            if (!ManualValidMoveRed(location[11], 11) || !ValidMoveRed(location[11], 11))
                            {
                                valid.Add(3);
                            }
                        }
                    }

                    if (valid.Count == 1)
                    {
                        if (valid[0] == 0)
                        {
                            Red1Move();
                        }
                        else if (valid[0] == 1)
                        {
                            Red2Move();
                        }
                        else if (valid[0] == 2)
                        {
                            Red3Move();
                        }
                        else if (valid[0] == 3)
                        {
                            Red4Move();
                        }
                    }
                }
            }
            else if (isGreenTurn)
            {
                // Same selection again for green pieces 4-7 with green's distance checks; valid
                // entries 0-3 map to Green1Move to Green4Move.
                if (ShuffleDice3Player.value == 5 || ShuffleDice3Player.value2 == 5)
                {
                    // True when some green track piece can use at least one pending roll.
                    if (!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4)
                        || !Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5)
                        || !Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6)
                        || !Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7)
                        )
                    {
                        valid.Clear();
                        // Counts green track pieces fitting mainvalue, only when no green piece is
                        // in the yard.
                        if (!Green1athome() && !Green1atdest() && !ManualValidMoveGreen(location[4], 4) && !Green1athome() && !Green2athome() && !Green3athome() && !Green4athome())
                        {
                            valid.Add(0);
                        }
                        if (!Green2athome() && !Green2atdest() && !ManualValidMoveGreen(location[5], 5) && !Green1athome() && !Green2athome() && !Green3athome() && !Green4athome())
                        {
                            valid.Add(1);
                        }
                        if (!Green3athome() && !Green3atdest() && !ManualValidMoveGreen(location[6], 6) && !Green1athome() && !Green2athome() && !Green3athome() && !Green4athome())
                        {
                            valid.Add(2);
                        }
                        if (!Green4athome() && !Green4atdest() && !ManualValidMoveGreen(location[7], 7) && !Green1athome() && !Green2athome() && !Green3athome() && !Green4athome())
                        {
                            valid.Add(3);
                        }
                        if (valid.Count == 1)
                        {
                            if (valid[0] == 0)
                            {
                                Green1Move();
                            }
                            else if (valid[0] == 1)
                            {
                                Green2Move();
                            }
                            else if (valid[0] == 2)
                            {
                                Green3Move();
                            }
                            else if (valid[0] == 3)
                            {
                                Green4Move();
                            }
                        }
                    }
                    else
                    {
                        // No green track piece can use any roll, so yard pieces become candidates
                        // alongside track pieces fitting mainvalue.
                        if (AllGreenathome())
                        {
                            valid.Add(0);
                            valid.Add(1);
                            valid.Add(2);
                            valid.Add(3);
                        }
                        else if (Green1athome() || Green2athome() || Green3athome() || Green4athome())
                        {
                            if (Green1athome())
                            {
                                valid.Add(0);
                            }
                            if (Green2athome())
                            {
                                valid.Add(1);
                            }
                            if (Green3athome())
                            {
                                valid.Add(2);
                            }
                            if (Green4athome())
                            {
                                valid.Add(3);
                            }
                            if (!Green1athome() && !Green1atdest() && !ManualValidMoveGreen(location[4], 4))
                            {
                                valid.Add(0);
                            }
                            if (!Green2athome() && !Green2atdest() && !ManualValidMoveGreen(location[5], 5))
                            {
                                valid.Add(1);
                            }
                            if (!Green3athome() && !Green3atdest() && !ManualValidMoveGreen(location[6], 6))
                            {
                                valid.Add(2);
                            }
                            if (!Green4athome() && !Green4atdest() && !ManualValidMoveGreen(location[7], 7))
                            {
                                valid.Add(3);
                            }

                        }
                        if (valid.Count > 0)
                        {
                            int index = ShuffleDice3Player.Genrandom(0, valid.Count);
                            if (valid[index] == 0)
                            {
                                Green1Move();
                            }
                            else if (valid[index] == 1)
                            {
                                Green2Move();
                            }
                            else if (valid[index] == 2)
                            {
                                Green3Move();
                            }
                            else if (valid[index] == 3)
                            {
                                Green4Move();
                            }
                        }
                    }
                }
                else
                {

                    // Without a 5 an all-yard green colour has no candidates.
                    if (AllGreenathome())
                    {
                        valid.Clear();
                    }
                    else
                    {
                        if (!Green1athome() && !Green1atdest())
                        {
                            // Green piece 4 qualifies if either mainvalue or some single die fits
                            // its remaining distance.
                            if (!ManualValidMoveGreen(location[4], 4) || !ValidMoveGreen(location[4], 4))
                            {
                                valid.Add(0);
                            }
                        }
                        if (!Green2athome() && !Green2atdest())
                        {
                            if (!ManualValidMoveGreen(location[5], 5) || !ValidMoveGreen(location[5], 5))
                            {
                                valid.Add(1);
                            }
                        }
                        if (!Green3athome() && !Green3atdest())
                        {
                            if (!ManualValidMoveGreen(location[6], 6) || !ValidMoveGreen(location[6], 6))
                            {
                                valid.Add(2);
                            }
                        }
                        if (!Green4athome() && !Green4atdest())
                        {
                            if (!ManualValidMoveGreen(location[7], 7) || !ValidMoveGreen(location[7], 7))
                            {
                                valid.Add(3);
                            }
                        }
                    }

                    if (valid.Count == 1)
                    {
                        if (valid[0] == 0)
                        {
                            Green1Move();
                        }
                        else if (valid[0] == 1)
                        {
                            Green2Move();
                        }
                        else if (valid[0] == 2)
                        {
                            Green3Move();
                        }
                        else if (valid[0] == 3)
                        {
                            Green4Move();
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Passes the turn along Yellow, Red, Green. Each branch lets ChangeOnGameOver raise the next
    /// active colour's flag, then clears its own; the else-if chain keeps the newly raised flag
    /// from being handled again in the same call. Example: yellow playing, red finished, green
    /// active: isGreenTurn is set, then isYellowTurn becomes false.
    /// </summary>
    public static void Changeturn()
    {
        
          
            if (isYellowTurn)
            {
                ChangeOnGameOver();
                isYellowTurn = false;
                Debug.Log("Red : " + isRedTurn);
              }
            
            else if (isRedTurn)
            {
                ChangeOnGameOver();
                isRedTurn = false;
            Debug.Log("Green : " + isGreenTurn);
             }
            
            else if (isGreenTurn)
            {
                ChangeOnGameOver();
                isGreenTurn = false;
            Debug.Log("Blue : " + isYellowTurn);
             }
        
    }
    /// <summary>
    /// Routes a piece index to its move method only when that piece's colour has the turn; an index
    /// of another colour, or outside 0-11, is ignored.
    /// </summary>
    public void Play(int piece)
    {
        if (isYellowTurn)
        {
            if (piece == 0)
            {
                Yellow1Move();
            }
            else if (piece == 1)
            {
                Yellow2Move();
            }
            else if (piece == 2)
            {
                Yellow3Move();
            }
            else if (piece == 3)
            {
                Yellow4Move();
            }
        }
        else if (isGreenTurn)
        {
            if (piece == 4)
            {
                Green1Move();
            }
            else if (piece == 5)
            {
                Green2Move();
            }
            else if (piece == 6)
            {
                Green3Move();
            }
            else if (piece == 7)
            {
                Green4Move();
            }
        }
        else if (isRedTurn)
        {
            if (piece == 8)
            {
                Red1Move();
            }
            else if (piece == 9)
            {
                Red2Move();
            }
            else if (piece == 10)
            {
                Red3Move();
            }
            else if (piece == 11)
            {
                Red4Move();
            }
        }
    }

    /// <summary>
    /// Decides whether the current colour still has a move to make with what is left of the roll.
    /// If a piece could come out of the yard or some track piece can use a roll, it returns and
    /// waits for input; otherwise it calls Aftermove, which resets the dice and passes the turn
    /// unless prevalue is 10.
    /// </summary>
    public void CheckAutomove()
    {
        if (isYellowTurn)
        {
            // With a 5 rolled, any piece in the yard means a move is possible, so the turn stays
            // open.
            if (ShuffleDice3Player.value == 5 || ShuffleDice3Player.value2 == 5)
            {
                // Empty branch on purpose: the player must choose which piece to move.
                if ((Yellow1athome() || Yellow2athome() || Yellow3athome() || Yellow4athome()))
                {
                }
                else if ((!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0))
                    || (!Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1))
                    || (!Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2))
                    || (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3)))
                {
                }
                else
                {
                    Aftermove();

                }
            }
            else
            {
                // Without a 5 an all-yard colour cannot move at all, so the turn is closed at
                // once.
                if (AllYellowathome())
                {
                    Aftermove();
                }
                else if ((!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0))
                      || (!Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1))
                      || (!Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2))
                      || (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3)))
                {
                }
                else
                {
                    // No piece can use any pending roll, so the turn is closed.
                    Aftermove();
                }
            }
        }
        else if (isGreenTurn)
        {
            // Same decision for green, using pieces 4-7.
            if (ShuffleDice3Player.value == 5 || ShuffleDice3Player.value2 == 5)
            {

                if ((Green1athome() || Green2athome() || Green3athome() || Green4athome()))
                {
                }
                else if ((!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4))
                    || (!Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5))
                    || (!Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6))
                    || (!Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7)))

                {
                }
                else
                {
                    Aftermove();

                }
            }
            else
            {
                if (AllGreenathome())
                {
                    Aftermove();
                }
                else if ((!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4))
                      || (!Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5))
                      || (!Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6))
                      || (!Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7)))
                {
                }
                else
                {
                    Aftermove();
                }
            }
        }
        else if (isRedTurn)
        {
            // Same decision for red, using pieces 8-11.
            if (ShuffleDice3Player.value == 5 || ShuffleDice3Player.value2 == 5)
            {

                if ((Red1athome() || Red2athome() || Red3athome() || Red4athome()))
                {
                }
                else if ((!Red1athome() && !Red1atdest() && !ValidMoveRed(location[8], 8))
                    || (!Red2athome() && !Red2atdest() && !ValidMoveRed(location[9], 9))
                    || (!Red3athome() && !Red3atdest() && !ValidMoveRed(location[10], 10))
                    || (!Red4athome() && !Red4atdest() && !ValidMoveRed(location[11], 11)))

                {
                }
                else
                {
                    Aftermove();

                }
            }
            else
            {
                if (AllRedathome())
                {
                    Aftermove();
                }
                else if ((!Red1athome() && !Red1atdest() && !ValidMoveRed(location[8], 8))
                      || (!Red2athome() && !Red2atdest() && !ValidMoveRed(location[9], 9))
                      || (!Red3athome() && !Red3atdest() && !ValidMoveRed(location[10], 10))
                      || (!Red4athome() && !Red4atdest() && !ValidMoveRed(location[11], 11)))
                {
                }
                else
                {
                    Aftermove();
                }
            }

        }
    }
    /// <summary>
    /// Colliders are the click targets for pieces; these helpers switch a whole colour by its index
    /// range, yellow 0-3, green 4-7, red 8-11.
    /// </summary>
    private void DeactiveYellow()
    {
        for (int x = 0; x < 4; x++)
        {
            Pieces[x].GetComponent<BoxCollider>().enabled = false;
        }
    }
    /// <summary>
    /// Re-enables every yellow piece, including finished ones; Update turns finished pieces off
    /// again each frame.
    /// </summary>
    public void ActiveYellow()
    {
        for (int x = 0; x < 4; x++)
        {
            Pieces[x].GetComponent<BoxCollider>().enabled = true;
        }
    }

    private void DeactiveGreen()
    {
        for (int x = 4; x < 8; x++)
        {
            Pieces[x].GetComponent<BoxCollider>().enabled = false;
        }
    }
    public void ActiveGreen()
    {
        for (int x = 4; x < 8; x++)
        {
            Pieces[x].GetComponent<BoxCollider>().enabled = true;
        }

    }

    private void DeactiveRed()
    {
        for (int x = 8; x < 12; x++)
        {
            Pieces[x].GetComponent<BoxCollider>().enabled = false;
        }
    }
    public void ActiveRed()

    {
        for (int x = 8; x < 12; x++)
        {
            Pieces[x].GetComponent<BoxCollider>().enabled = true;
        }

    }


    /// <summary>
    /// Closes a turn: unlocks the colour that just played, clears all three dice values to -1,
    /// destroys the rolled dice objects go and go2, then passes the turn unless prevalue is 10. The
    /// main dice is placed at the new current colour's spot and made visible and clickable, and the
    /// per-roll flags are cleared so a fresh roll can start.
    /// </summary>
    public void Aftermove()
    {
        if (isYellowTurn)
        {
            // Move turned these colliders off while the piece was walking; they are switched back
            // on before the turn changes.
            ActiveYellow();
        }
        else if (isGreenTurn)
        {
            ActiveGreen();
        }
        else if (isRedTurn)
        {
            ActiveRed();
        }
        // -1 is the no-roll value that CPU, Move and the distance checks all skip.
        ShuffleDice3Player.mainvalue = -1;
        ShuffleDice3Player.value2 = -1;
        ShuffleDice3Player.value = -1;
        Destroy(ShuffleDice3Player.go);
        Destroy(ShuffleDice3Player.go2);
        GameObject originaldise = ShuffleDice3Player.dise;
        // When prevalue is 10 the same colour keeps the turn, and the dice is placed back on its
        // own spot.
        if (ShuffleDice3Player.prevalue == 10)
        {
        }
        else
        {

            // Must run before the dice placement below, which reads the turn flags to pick the
            // spot.
            Changeturn();
        }
        if (isYellowTurn)
        {
            originaldise.transform.SetPositionAndRotation(DiseOriginPos.DiseYellow, Quaternion.Euler(90, 0, 0));
        }
        else if (isGreenTurn)
        {
            originaldise.transform.SetPositionAndRotation(DiseOriginPos.DiseGreen, Quaternion.Euler(90, 0, 0));
        }
        else if (isRedTurn)
        {
            originaldise.transform.SetPositionAndRotation(DiseOriginPos.DiseRed, Quaternion.Euler(90, 0, 0));
        }
        // Shows the main dice again and makes it clickable for the next roll.
        originaldise.GetComponent<Renderer>().enabled = true;
        originaldise.GetComponent<BoxCollider>().enabled = true;
        // Clears the per-roll state that ChangeValuesofisused and the move methods read.
        ShuffleDice3Player.diceshuffled = false;
        ShuffleDice3Player.go2isused = false;
        ShuffleDice3Player.goisused = false;
        ShuffleDice3Player.d2 = false;
        ShuffleDice3Player.d1 = false;


    }

    /// <summary>
    /// Walks piece x one tile per step for mainvalue + 1 steps, animating each step over 0.2
    /// seconds. A piece in its final column that cannot use the roll either stops the move or
    /// closes the turn. On the last step it restores input, resolves a capture, arranges shared
    /// tiles, marks the spent die, and then ends the turn or checks whether another move exists.
    /// Example: a yellow yard piece entered with mainvalue 5 has had 5 taken off, so one step moves
    /// location from -1 to 0.
    /// </summary>
    IEnumerator Move(int x)
    {
        // Blocks clicks on the moving colour and on both rolled dice so no second move can start
        // while this one runs.
        if (isYellowTurn)
        {
            DeactiveYellow();
        }
        else if (isGreenTurn)
        {
            DeactiveGreen();
        }
        else if (isRedTurn)
        {
            DeactiveRed();
        }
        ShuffleDice3Player.go.GetComponent<BoxCollider>().enabled = false;
        ShuffleDice3Player.go2.GetComponent<BoxCollider>().enabled = false;
        // When mainvalue is -1 no step is taken and only the Gameover check below runs.
        if (ShuffleDice3Player.mainvalue != -1)
        {
            //HomeLogic
            if (location[x] >= 52)
            {
                // For a yellow piece in its final column, ValidMoveYellow returning true means no
                // pending roll fits the tiles left.
                if (x == 0 || x == 1 || x == 2 || x == 3)
                {
                    if (ValidMoveYellow(location[x], x))
                    {
                        // If any yellow piece can still use a roll, the coroutine stops and the
                        // player picks again; otherwise no piece can move and the turn is closed.
                        if (!ValidMoveYellow(location[0], 0) || !ValidMoveYellow(location[1], 1) ||
                        !ValidMoveYellow(location[2], 2) || !ValidMoveYellow(location[3], 3))
                        yield break;
                        Aftermove();
                        Gameover();
                        yield break;
                    }
                }
            }
            // Same check for a green piece in its column; 58 is green's first column index.
            if (location[x] >= 58)
            {
                if (x == 4 || x == 5 || x == 6 || x == 7)
                {
                    if (ValidMoveGreen(location[x], x))
                    {
                        if (!ValidMoveGreen(location[4], 4) || !ValidMoveGreen(location[5], 5) ||
                       !ValidMoveGreen(location[6], 6) || !ValidMoveGreen(location[7], 7))
                            yield break;
                        Aftermove();
                        Gameover();
                        yield break;
                    }
                }
            }
            // Same check for a red piece in its column; 64 is red's first column index.
            if (location[x] >= 64)
            {
                if (x == 8 || x == 9 || x == 10 || x == 11)
                {
                    if (ValidMoveRed(location[x], x))
                    {
                        if (!ValidMoveRed(location[8], 8) || !ValidMoveRed(location[9], 9) ||
                      !ValidMoveRed(location[10], 10) || !ValidMoveRed(location[11], 11))
                            yield break;
                        Aftermove();
                        Gameover();
                        yield break;
                    }
                }
            }
            // Runs mainvalue + 1 times, so mainvalue is one less than the tiles walked; mainvalue
            // 2 walks three tiles.
            for (int i = 0; i <= ShuffleDice3Player.mainvalue; i++)
            {
                // A piece already on its last tile takes no step, but the iteration still counts,
                // so the end-of-move block below is still reached.
                if ((location[x] == 57 && ((x == 0 || x == 1 || x == 2 || x == 3))) ||
                   (location[x] == 63 && ((x == 4 || x == 5 || x == 6 || x == 7))) ||
                   (location[x] == 69 && ((x == 8 || x == 9 || x == 10 || x == 11))))
                { }
                else
                {
                    // Before leaving the tile, any single piece left behind there is brought back
                    // to full size.
                    Increasesize(location[x], x);
                    // Full size for the walking piece, undoing any shrink from sharing its
                    // previous tile.
                    Pieces[x].transform.localScale = new Vector3(0.96f, 0.96f, 0.96f);


                    // this is for nested Pieces
                    if (location[x] == 51)
                    {
                        // Wraps the loop: 51 becomes -1 so the step below lands on index 0. This
                        // test comes before the yellow test below, so a yellow piece set to 51
                        // there is not reset in the same step.
                        location[x] = -1;
                    }
                    // A yellow piece at 50 is set to 51 so its step lands on 52, its first column
                    // tile; 50 → 51 → path[52].
                    if (location[x] == 50)
                    {
                        if (x == 0 || x == 1 || x == 2 || x == 3)
                            location[x] = 51;
                    }
                    // A green piece at 24 is set to 57 so its step lands on 58, the start of
                    // green's column.
                    if (location[x] == 24)
                    {
                        if (x == 4 || x == 5 || x == 6 || x == 7)
                            location[x] = 57;
                    }
                    // A red piece at 11 is set to 63 so its step lands on 64, the start of red's
                    // column.
                    if (location[x] == 11)
                    {
                        if (x == 8 || x == 9 || x == 10 || x == 11)
                            location[x] = 63;
                    }
                    // A step sound per tile walked.
                    PlaySound();
                    // The animation is started before location is advanced, so it targets
                    // path[location + 1], the tile the piece is about to occupy.
                    StartCoroutine(MoveToPosition(Pieces[x].transform, path[location[x] + 1], 0.2f));
                    location[x] = location[x] + 1;
                    // The wait equals the animation length, so the next step starts from about
                    // where this one ended.
                    yield return new WaitForSeconds(0.2f);
                }
               
                // Last iteration: the walk is done, so input is restored and the roll's effects
                // are settled.
                if (i == ShuffleDice3Player.mainvalue)
                {
                    if (isYellowTurn)
                    {
                        ActiveYellow();
                    }
                    else if (isGreenTurn)
                    {
                        ActiveGreen();
                    }
                    else if (isRedTurn)
                    {
                        ActiveRed();
                    }
                    // Both rolled dice become clickable again so the remaining die can be chosen.
                    ShuffleDice3Player.go.GetComponent<BoxCollider>().enabled = true;
                    ShuffleDice3Player.go2.GetComponent<BoxCollider>().enabled = true;
                    // The capture check runs before Decreasesize; after a capture the piece is on
                    // its final tile, and the shrink then works on that new location.
                    Anypieceishere(location[x], x);
                    // Arranges every piece sharing the landing tile.
                    Decreasesize(location[x], x);

                    // ShuffleDice3Player.ChangeMainValue runs before ChangeValuesofisused marks
                    // the spent die from the d1 and d2 flags.
                    ShuffleDice3Player.ChangeMainValue();
                    ChangeValuesofisused();

                    // Gives the last step's animation time to finish before the turn can change.
                    yield return new WaitForSeconds(0.2f);
                    // Both dice spent closes the turn; otherwise CheckAutomove decides whether the
                    // remaining die can be used or the turn passes.
                    if (ShuffleDice3Player.goisused && ShuffleDice3Player.go2isused)
                    {
                        Aftermove();

                    }
                    else
                    {
                        CheckAutomove();
                    }
                }
               
            }
            
           
        }
        // Checked once the walk is over; the early exits above either call Gameover themselves or
        // skip it when the player must choose again.
        Gameover();
    }

    /// <summary>
    /// Moves transform from where it is at call time to position over timeToMove seconds, one Lerp
    /// per frame. t can pass 1 on the last frame, but Vector3.Lerp clamps t to the range 0 to 1, so
    /// the object ends exactly on position.
    /// </summary>
    public IEnumerator MoveToPosition(Transform transform, Vector3 position, float timeToMove)
    {
        var currentPos = transform.position;
        var t = 0f;
        while (t < 1)
        {
            // With timeToMove 0.2 and a 60 fps frame, t grows by about 0.083 per frame, so a step
            // takes about twelve frames.
            t += Time.deltaTime / timeToMove;
            transform.position = Vector3.Lerp(currentPos, position, t);
            yield return null;
        }
    }

    /// <summary>
    /// Turns the d1 and d2 choice flags into used flags after a move. d1 alone marks go as used and
    /// clears value; d2 alone does the same for go2 and value2; both set mark both dice used. The
    /// chosen flags are cleared afterwards so the next move starts with none chosen.
    /// </summary>
    private void ChangeValuesofisused()
    {
        // Both dice were combined into one move, so both are spent at once.
        if (ShuffleDice3Player.d1 == true && ShuffleDice3Player.d2 == true)
        {
            ShuffleDice3Player.goisused = true;
            ShuffleDice3Player.go2isused = true;
            ShuffleDice3Player.d1 = ShuffleDice3Player.d2 = false;
        }
        else if (ShuffleDice3Player.d1 == true && ShuffleDice3Player.d2 == false)
        {
            // Clearing value also stops the distance checks and CPU from counting that die again.
            ShuffleDice3Player.goisused = true;
            ShuffleDice3Player.value = -1;
            ShuffleDice3Player.d1 = false;


        }
        else if (ShuffleDice3Player.d2 == true && ShuffleDice3Player.d1 == false)
        {
            ShuffleDice3Player.go2isused = true;
            ShuffleDice3Player.value2 = -1;

            ShuffleDice3Player.d2 = false;
        }

    }

    /// <summary>
    /// Returns false when any pending roll (mainvalue, value or value2, skipping -1) is smaller
    /// than the tiles left to index 57, so false means the piece can move with some roll and true
    /// means none fits. A yard piece at -1 returns true.
    /// </summary>
    bool ValidMoveYellow(int loc, int x)//FinalValidMove
    {

        // A yard piece is never moved by distance here; leaving the yard is handled by the 5 rule
        // in the move methods.
        if (loc == -1)
        {
            return true;
        }
        int remaining = 0;
        // On the loop the tiles left are 56 - loc, because the step from 50 goes straight to 52.
        // Example: loc 50 gives 6, and mainvalue 5 means six steps, 5 < 6, so it returns false and
        // the walk lands exactly on 57.
        if (loc >= 0 && loc <= 50)
        {
            remaining = 56 - loc;
        }
        else
        {
            // In the column, loc 55 leaves 2: mainvalue 1 (two steps) fits, while mainvalue 2
            // (three steps) is not below 2 and is refused.
            remaining = 57 - loc;
        }
        Debug.Log("YellowRemaining Location [" + loc + "]  :  " + remaining);
        // Any single fitting roll is enough for false; steps walked are the roll plus one, so a
        // roll below remaining never overshoots.
        if (ShuffleDice3Player.mainvalue < remaining && ShuffleDice3Player.mainvalue != -1 ||
            ShuffleDice3Player.value < remaining && ShuffleDice3Player.value != -1 ||
            ShuffleDice3Player.value2 < remaining && ShuffleDice3Player.value2 != -1)
        {
            return false;
        }
        return true;

    }
    /// <summary>
    /// Plays the clip on the object named Audio Source, only while Audio.sound is on.
    /// </summary>
    void PlaySound()
    {
        if (Audio.sound == true)
            GameObject.Find("Audio Source").GetComponent<AudioSource>().Play();
    }
    /// <summary>
    /// Same distance rule as ValidMoveYellow but tests only mainvalue, which is what Move will
    /// walk; the move methods use it to decide whether a chosen piece can go.
    /// </summary>
    bool ManualValidMoveYellow(int loc, int x)
    {
        if (loc == -1)
        {
            return true;
        }
        int remaining = 0;
        if (loc >= 0 && loc <= 50)
        {
            remaining = 56 - loc;
        }
        else
        {

            remaining = 57 - loc;
        }
        Debug.Log("YellowRemaining Location [" + loc + "]  :  " + remaining);
        // mainvalue -1 means no roll is pending, so it returns true and the piece is not moved.
        if (ShuffleDice3Player.mainvalue < remaining && ShuffleDice3Player.mainvalue != -1)
        {
            return false;
        }
        return true;

    }

    /// <summary>
    /// Distance to index 63 for green, which enters at 26 and leaves the loop at 24. It returns
    /// false when some pending roll fits, true otherwise.
    /// </summary>
    bool ValidMoveGreen(int loc, int x)
    {
        // 25 is green's yard value; yard exits go through the 5 rule instead.
        if (loc == 25)
        {
            return true;
        }
        int remaining = 0;

        // In the column the tiles left are 63 - loc; at 60 that is 3.
        if (loc >= 58)
        {
            remaining = 63 - loc;

        }
        else if (loc > -1 && loc < 25)
        {
            // On 0-24 this works out to 30 - loc; at 24 it gives 6: one step to 58, then five up
            // to 63.
            remaining = 63 - loc - 33;
        }
        else if (loc > 25 && loc < 52)
        {
            // On 26-51 this works out to 82 - loc; at 51 it gives 31: one step to 0, 24 steps to
            // 24, then six into the column. Any loc outside these ranges leaves remaining at 0,
            // which no roll is below, so the method returns true.
            remaining = 63 - loc + 19;
        }
        Debug.Log("GreenRemaining Location [" + loc + "]  :  " + remaining);
        if (ShuffleDice3Player.mainvalue < remaining && ShuffleDice3Player.mainvalue != -1 ||
            ShuffleDice3Player.value < remaining && ShuffleDice3Player.value != -1 ||
            ShuffleDice3Player.value2 < remaining && ShuffleDice3Player.value2 != -1)
        {
            return false;
        }
        return true;

    }

    /// <summary>
    /// Green distance test on mainvalue alone, used when a green piece is chosen to move.
    /// </summary>
    bool ManualValidMoveGreen(int loc, int x)
    {
        if (loc == 25)
        {
            return true;
        }
        int remaining = 0;

        if (loc >= 58)
        {
            remaining = 63 - loc;

        }
        else if (loc > -1 && loc < 25)
        {
            remaining = 63 - loc - 33;
        }
        else if (loc > 25 && loc < 52)
        {
            remaining = 63 - loc + 19;
        }
        Debug.Log("GreenRemaining Location [" + loc + "]  :  " + remaining);
        if (ShuffleDice3Player.mainvalue < remaining && ShuffleDice3Player.mainvalue != -1)
        {
            return false;
        }
        return true;

    }

    /// <summary>
    /// Distance to index 69 for red, which enters at 13 and leaves the loop at 11; false means some
    /// pending roll fits.
    /// </summary>
    bool ValidMoveRed(int loc, int x)
    {
        // A red piece on its last tile has nowhere to go.
        if (loc == 69)
        {
            return true;
        }
        int remaining = 0;

        if (loc >= 64)
        {
            remaining = 69 - loc;

        }
        else if (loc > -1 && loc < 12)
        {
            // On 0-11 this works out to 17 - loc; at 11 it gives 6: one step to 64, then five up
            // to 69.
            remaining = 69 - loc - 52;
        }
        else if (loc > 12 && loc < 52)
        {
            // On 13-51 the tiles left are 69 - loc; at 51 that is 18: one step to 0, 11 to reach
            // 11, then six into the column. Loc 12, the yard value, falls through with remaining 0
            // and returns true.
            remaining = 69 - loc;
        }
        Debug.Log("RedRemaining Location [" + loc + "]  :  " + remaining);
        if (ShuffleDice3Player.mainvalue < remaining && ShuffleDice3Player.mainvalue != -1 ||
            ShuffleDice3Player.value < remaining && ShuffleDice3Player.value != -1 ||
            ShuffleDice3Player.value2 < remaining && ShuffleDice3Player.value2 != -1)
        {
            return false;
        }
        return true;

    }

    /// <summary>
    /// Red distance test on mainvalue alone, used when a red piece is chosen to move.
    /// </summary>
    bool ManualValidMoveRed(int loc, int x)
    {
        // 12 is red's yard value; a piece on 69 falls into the column branch with remaining 0 and
        // also returns true.
        if (loc == 12)
        {
            return true;
        }
        int remaining = 0;

        if (loc >= 64)
        {
            remaining = 69 - loc;

        }
        else if (loc > -1 && loc < 12)
        {
            remaining = 69 - loc - 52;
        }
        else if (loc > 12 && loc < 52)
        {
            remaining = 69 - loc;
        }
        Debug.Log("RedRemaining Location [" + loc + "]  :  " + remaining);
        if (ShuffleDice3Player.mainvalue < remaining && ShuffleDice3Player.mainvalue != -1)
        {
            return false;
        }
        return true;

    }

    /// <summary>
    /// Lets several pieces share a tile: for each other piece i with the same location as x, both
    /// are set to half size and placed at their own offset spot around path[location[x]] from
    /// tilePosition. Each piece gets the offset matching its own index, so the offsets depend only
    /// on which pieces are present.
    /// </summary>
    void Decreasesize(int loc, int x)//To match the size of all
    {
        for (int i = 0; i < origin.Count; i++)
        {
            if (location[i] == loc)
            {
                if (i != x)
                {
                    // Skips pieces sitting at their colour's yard value; 25 and 12 are also real
                    // loop indices, so a piece landing there must not pull green or red yard
                    // pieces onto the board.
                    if ((loc == -1 && i < 4) ||
                    (loc == 25 && (i > 3 && i < 8)) ||
                        (loc == 12 && (i > 7 && i < 12)))

                    {
                        continue;
                    }
                    else
                    {
                        // Runs once per sharing piece; x is placed again each time at the same
                        // offset spot.
                        Pieces[x].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

                        if (x == 0)
                        {
                            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetYellow1Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (x == 1)
                        {
                            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetYellow2Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (x == 2)
                        {
                            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetYellow3Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (x == 3)
                        {
                            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetYellow4Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }

                        // The other piece is shrunk and moved to its own offset spot on the same
                        // tile.
                        Pieces[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

                        if (i == 0)
                        {
                            Pieces[i].transform.SetPositionAndRotation(tilePosition.GetYellow1Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (i == 1)
                        {
                            Pieces[i].transform.SetPositionAndRotation(tilePosition.GetYellow2Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (i == 2)
                        {
                            Pieces[i].transform.SetPositionAndRotation(tilePosition.GetYellow3Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (i == 3)
                        {
                            Pieces[i].transform.SetPositionAndRotation(tilePosition.GetYellow4Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }


                        if (x == 4)
                        {
                            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetGreen1Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (x == 5)
                        {
                            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetGreen2Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (x == 6)
                        {
                            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetGreen3Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (x == 7)
                        {
                            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetGreen4Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }

                        if (i == 4)
                        {
                            Pieces[i].transform.SetPositionAndRotation(tilePosition.GetGreen1Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (i == 5)
                        {
                            Pieces[i].transform.SetPositionAndRotation(tilePosition.GetGreen2Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (i == 6)
                        {
                            Pieces[i].transform.SetPositionAndRotation(tilePosition.GetGreen3Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (i == 7)
                        {
                            Pieces[i].transform.SetPositionAndRotation(tilePosition.GetGreen4Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        if (x == 8)
                        {
                            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetRed1Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (x == 9)
                        {
                            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetRed2Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (x == 10)
                        {
                            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetRed3Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (x == 11)
                        {
                            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetRed4Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }

                        if (i == 8)
                        {
                            Pieces[i].transform.SetPositionAndRotation(tilePosition.GetRed1Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (i == 9)
                        {
                            Pieces[i].transform.SetPositionAndRotation(tilePosition.GetRed2Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (i == 10)
                        {
                            Pieces[i].transform.SetPositionAndRotation(tilePosition.GetRed3Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                        else if (i == 11)
                        {
                            Pieces[i].transform.SetPositionAndRotation(tilePosition.GetRed4Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resolves landing on loc. Finding a piece of the mover's own colour, or a yard piece of
    /// another colour whose yard value equals loc, returns with no capture. Exactly one opponent on
    /// loc is captured: its location goes back to its yard value and its transform to origin, and
    /// the mover is placed straight on its final tile by SendToDestination. Two or more opponents
    /// on the tile block the capture.
    /// </summary>
    void Anypieceishere(int loc, int x)//hit and destroy
    {
        int count = 0;
        int hit = -1;

        // These loop indices never lead to a capture; nothing below runs for them.
        if (loc == 0 || loc == 8 || loc == 13 || loc == 21 || loc == 26 || loc == 34 || loc == 39 || loc == 47)
        {
        }
        else
        {
            for (int i = 0; i < origin.Count; i++)
            {
                // Compares against every piece in origin, which has twelve entries after Start.
                if (location[i] == loc && i != x)
                {
                    // A piece of the same colour on the tile means a stack of one's own pieces, so
                    // nothing is captured.
                    if (x < 4 && i < 4 || (x > 3 && x < 8) &&
                        i > 3 && i < 8 || (x > 7 && x < 12) &&
                        i > 7 && i < 12)
                    {
                        return;
                    }
                    else if (x < 4)
                    {
                        // A yellow piece landing on 25 or 12 finds green or red yard pieces with
                        // that location; they are not on the board, so the method returns.
                        if ((i > 3 && i < 8 && loc == 25) ||
                           (i > 7 && i < 12 && loc == 12))
                        {
                            return;

                        }
                    }
                    else if ((x > 3 && x < 8) && (i > 7 && i < 12 && loc == 12))
                    {

                        return;
                    }
                    else if ((x > 7 && x < 12) && (i > 3 && i < 8 && loc == 25))
                    {
                        return;
                    }
                    count++;
                    hit = i;
                }
            }
            // Only a lone opponent is captured.
            if (count == 1)
            {
                if (hit != -1)
                {
                    // The captured piece's location returns to its colour's yard value: -1, 25 or
                    // 12.
                    if (hit < 4)
                        location[hit] = -1;
                    else if (hit > 3 && hit < 8)
                        location[hit] = 25;
                    else if (hit > 7 && hit < 12)
                        location[hit] = 12;
                    // The mover is placed on its final tile before the captured piece's transform
                    // is reset to its yard spot.
                    SendToDestination(x);
                    TowardsHome(hit);
                    return;
                }
            }
        }

    }

    /// <summary>
    /// Places piece x on its colour's last tile (57, 63 or 69) at once, without walking it there.
    /// </summary>
    void SendToDestination(int x)
    {
        // Runs with the old location first, so any single piece left on the tile being vacated is
        // restored to full size.
        Increasesize(location[x], x);
        if (x < 4 && x > -1)
        {
            location[x] = 57;
            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetTileCenter(7, 8), Quaternion.Euler(90, 0, 0));
        }
        else if (x > 3 && x < 8)
        {
            location[x] = 63;
            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetTileCenter(7, 6), Quaternion.Euler(90, 0, 0));
        }
        else if (x > 7 && x < 12)
        {
            location[x] = 69;
            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetTileCenter(8, 7), Quaternion.Euler(90, 0, 0));
        }

        // With one piece already on the final tile, Decreasesize shrinks both, then Increasesize
        // returns that other piece to full size at the tile centre.
        Decreasesize(location[x], x);
        Increasesize(location[x], x);

    }
    /// <summary>
    /// Called before piece x leaves loc. If exactly one other counted piece is still on loc, it is
    /// set back to scale 0.96 and centred on path[location[x]], which equals path[loc] at every
    /// call site.
    /// </summary>
    void Increasesize(int loc, int x)//To increase the size of homes
    {
        // -1 is only ever yellow's yard value, so no piece on the board is checked.
        if (loc != -1)
        {
            int count = 0, tempindex = -1;
            for (int i = 0; i < origin.Count; i++)
            {
                if (location[i] == loc && i != x)
                {
                    // Pieces at their own yard value (25 for green, -1 for yellow, 12 for red) are
                    // not counted, since they are not on that board tile.
                    if (loc != 25 && (i > 3 && i < 8) ||
                        loc != -1 && (i < 4) ||
                        loc != 12 && (i > 7 && i < 12))
                    {
                        count++;
                        tempindex = i;
                    }
                }
            }
            // With two or more pieces left, they stay shrunk at their offset spots.
            if (count == 1 && tempindex != -1)
            {

                if ((tempindex != -1 && tempindex < 4) ||
                    (tempindex != 25 && tempindex != -1 && tempindex > 3 && tempindex < 8) ||
                    (loc != 12 && tempindex != -1 && tempindex > 7 && tempindex < 12))
                {

                    // 0.96 is the same full size Move gives a walking piece.
                    Pieces[tempindex].transform.localScale = new Vector3(0.96f, 0.96f, 0.96f);
                    Pieces[tempindex].transform.SetPositionAndRotation(path[location[x]], Quaternion.Euler(90, 0, 0));

                }

            }
        }

    }
    /// <summary>
    /// Moves the transform of piece x back to its saved yard spot; callers reset location
    /// themselves, and the athome checks read this position. An index outside 0-11 does nothing.
    /// </summary>
    public void TowardsHome(int x)
    {
                //For Yellow
        if (x == 0)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[0], Quaternion.Euler(90, 0, 0));
        }
        else if (x == 1)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[1], Quaternion.Euler(90, 0, 0));
        }
        else if (x == 2)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[2], Quaternion.Euler(90, 0, 0));
        }
        else if (x == 3)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[3], Quaternion.Euler(90, 0, 0));
        }
        //For Green
        else if (x == 4)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[4], Quaternion.Euler(90, 0, 0));
        }
        else if (x == 5)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[5], Quaternion.Euler(90, 0, 0));
        }
        else if (x == 6)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[6], Quaternion.Euler(90, 0, 0));
        }
        else if (x == 7)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[7], Quaternion.Euler(90, 0, 0));
        }
        //For Red
        else if (x == 8)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[8], Quaternion.Euler(90, 0, 0));
        }
        else if (x == 9)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[9], Quaternion.Euler(90, 0, 0));
        }
        else if (x == 10)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[10], Quaternion.Euler(90, 0, 0));
        }
        else if (x == 11)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[11], Quaternion.Euler(90, 0, 0));
        }

    }

    //Move Coin
    public void Moveyellow(int x)
    {
        // Starts the walk only while yellow has the turn.
        if (isYellowTurn)
        {
            StartCoroutine(Move(x));

        }
    }
    /// <summary>
    /// Starts the walk whenever it is not yellow's turn; green moves and red track moves both call
    /// it.
    /// </summary>
    void Movegreen(int x)
    {
        if (isYellowTurn)
        {

        }
        else
        {
            StartCoroutine(Move(x));
        }
    }
    /// <summary>
    /// Starts the walk only while red has the turn; red yard exits come through here.
    /// </summary>
    void Movered(int x)
    {
        if (isRedTurn)
        {
            StartCoroutine(Move(x));
        }
    }

    // Update is called once per frame
    void Update()
    {
		// Escape toggles a pause: the main dice collider is disabled and the quite image shown,
		// and a second press restores both.
		if (Input.GetKeyDown("escape"))
		{
			EscapeFlag = !EscapeFlag;
			if (EscapeFlag == true)
			{
				ShuffleDice3Player.dise.GetComponent<BoxCollider>().enabled = false;
				quite.gameObject.SetActive(true);
			}
			else
			{
				ShuffleDice3Player.dise.GetComponent<BoxCollider>().enabled = true;
				quite.gameObject.SetActive(false);
			}
		}

		//Disable colider when coins reach to destination
		for (int x = 0; x < 12; x++)
        {
            // Pieces on their last tile are switched off every frame, since the Active helpers
            // re-enable a whole colour by index range at the end of each move or turn.
            if (x < 4)
            {
                if (location[x] == 57)
                {
					Pieces[x].GetComponent<BoxCollider>().enabled = false;

                }
            }

            else if (x > 3 && x < 8)
            {
                if (location[x] == 63)
                {
					Pieces[x].GetComponent<BoxCollider>().enabled = false;

                }
            }
            else if (location[x] == 69)
            {
				Pieces[x].GetComponent<BoxCollider>().enabled = false;
            }
        }

		// An ArgumentOutOfRangeException from the selection code is logged and the frame goes on.
		try
        {
            TrackSelection();
        }
        catch (System.ArgumentOutOfRangeException e)
        {
            Debug.Log("Exception :" + e);
        }
    }

    /// <summary>
    /// On the frame of a mouse press it casts a ray from the main camera; on other frames it
    /// refreshes the hovered cell and draws the debug grid.
    /// </summary>
    private void TrackSelection()
    {
        // has a piece been selected
        if (Input.GetMouseButtonDown(0))
        {

            // Camera.main is used here without the null check that UpdateSelection has.
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
            }
        }
        else
        {
            //To check the Ludo plane clicked
            UpdateSelection();
            DrawLudoBoard();
        }
    }

    //Yellow Moves
    public void Yellow1Move()
    {
        // From the yard, piece 0 needs a 5 on a die chosen through d1 or d2; 5 is taken off
        // mainvalue, so mainvalue 5 leaves 0 and the piece steps once onto path[0]. On the track
        // it moves only if mainvalue fits the tiles left and it has not finished.
        if (Yellow1athome() == true)
        {
            if (ShuffleDice3Player.value == 5 && ShuffleDice3Player.d1 == true
                || ShuffleDice3Player.value2 == 5 && ShuffleDice3Player.d2 == true
           )
            {
                ShuffleDice3Player.mainvalue = ShuffleDice3Player.mainvalue - 5;
                Moveyellow(0);
            }

        }
        else if (!Yellow1athome() && !ManualValidMoveYellow(location[0], 0) && !Yellow1atdest())
        {
            Moveyellow(0);
        }

    }
    public void Yellow2Move()
    {
        // Same rules as Yellow1Move, for piece 1.
        if (Yellow2athome() == true)
        {
            if (ShuffleDice3Player.value == 5 && ShuffleDice3Player.d1 == true
                || ShuffleDice3Player.value2 == 5 && ShuffleDice3Player.d2 == true
           )
            {
                ShuffleDice3Player.mainvalue = ShuffleDice3Player.mainvalue - 5;
                Moveyellow(1);
            }

        }
        else if (!Yellow2athome() && !ManualValidMoveYellow(location[1], 1) && !Yellow2atdest())
        {
            Moveyellow(1);
        }
    }
    public void Yellow3Move()
    {
        if (Yellow3athome() == true)
        {
            if (ShuffleDice3Player.value == 5 && ShuffleDice3Player.d1 == true
                || ShuffleDice3Player.value2 == 5 && ShuffleDice3Player.d2 == true
           )
            {
                ShuffleDice3Player.mainvalue = ShuffleDice3Player.mainvalue - 5;
                Moveyellow(2);
            }

        }
        else if (!Yellow3athome() && !ManualValidMoveYellow(location[2], 2) && !Yellow3atdest())
        {
            Moveyellow(2);
        }
    }
    public void Yellow4Move()
    {
        if (Yellow4athome() == true)
        {
            if (ShuffleDice3Player.value == 5 && ShuffleDice3Player.d1 == true
                || ShuffleDice3Player.value2 == 5 && ShuffleDice3Player.d2 == true
           )
            {
                ShuffleDice3Player.mainvalue = ShuffleDice3Player.mainvalue - 5;
                Moveyellow(3);
            }

        }
        else if (!Yellow4athome() && !ManualValidMoveYellow(location[3], 3) && !Yellow4atdest())
        {
            Moveyellow(3);
        }
    }

    //Green Moves
    public void Green1Move()
    {
        // Same rules for green piece 4, with green's distance check; the track move goes through
        // Movegreen.
        if (Green1athome() == true)
        {
            if (ShuffleDice3Player.value == 5 && ShuffleDice3Player.d1 == true
                || ShuffleDice3Player.value2 == 5 && ShuffleDice3Player.d2 == true
           )
            {
                ShuffleDice3Player.mainvalue = ShuffleDice3Player.mainvalue - 5;
                Movegreen(4);
            }

        }
        else if (!Green1athome() && !Green1atdest() && !ManualValidMoveGreen(location[4], 4))
        {
            Movegreen(4);
        }
    }
    public void Green2Move()
    {
        if (Green2athome() == true)
        {
            if (ShuffleDice3Player.value == 5 && ShuffleDice3Player.d1 == true
                || ShuffleDice3Player.value2 == 5 && ShuffleDice3Player.d2 == true
           )
            {
                ShuffleDice3Player.mainvalue = ShuffleDice3Player.mainvalue - 5;
                Movegreen(5);
            }

        }
        else if (!Green2athome() && !Green2atdest() && !ManualValidMoveGreen(location[5], 5))
        {
            Movegreen(5);
        }
    }
    public void Green3Move()
    {
        if (Green3athome() == true)
        {
            if (ShuffleDice3Player.value == 5 && ShuffleDice3Player.d1 == true
                || ShuffleDice3Player.value2 == 5 && ShuffleDice3Player.d2 == true
           )
            {
                ShuffleDice3Player.mainvalue = ShuffleDice3Player.mainvalue - 5;
                Movegreen(6);
            }

        }
        else if (!Green3athome() && !Green3atdest() && !ManualValidMoveGreen(location[6], 6))
        {
            Movegreen(6);
        }
    }
    public void Green4Move()
    {
        if (Green4athome() == true)
        {
            if (ShuffleDice3Player.value == 5 && ShuffleDice3Player.d1 == true
                || ShuffleDice3Player.value2 == 5 && ShuffleDice3Player.d2 == true
           )
            {
                ShuffleDice3Player.mainvalue = ShuffleDice3Player.mainvalue - 5;
                Movegreen(7);
            }

        }
        else if (!Green4athome() && !Green4atdest() && !ManualValidMoveGreen(location[7], 7))
        {
            Movegreen(7);
        }
    }

    //Red Moves
    public void Red1Move()
    {
        // Red piece 8: yard exits go through Movered and track moves through Movegreen, and both
        // start Move while red has the turn.
        if (Red1athome() == true)
        {
            if (ShuffleDice3Player.value == 5 && ShuffleDice3Player.d1 == true
                || ShuffleDice3Player.value2 == 5 && ShuffleDice3Player.d2 == true
           )
            {
                ShuffleDice3Player.mainvalue = ShuffleDice3Player.mainvalue - 5;
                Movered(8);
            }

        }
        else if (!Red1athome() && !Red1atdest() && !ManualValidMoveRed(location[8], 8))
        {
            Movegreen(8);
        }
    }
    public void Red2Move()
    {
        if (Red2athome() == true)
        {
            if (ShuffleDice3Player.value == 5 && ShuffleDice3Player.d1 == true
                || ShuffleDice3Player.value2 == 5 && ShuffleDice3Player.d2 == true
           )
            {
                ShuffleDice3Player.mainvalue = ShuffleDice3Player.mainvalue - 5;
                Movered(9);
            }

        }
        else if (!Red2athome() && !Red2atdest() && !ManualValidMoveRed(location[9], 9))
        {
            Movegreen(9);
        }
    }
    public void Red3Move()
    {
        if (Red3athome() == true)
        {
            if (ShuffleDice3Player.value == 5 && ShuffleDice3Player.d1 == true
                || ShuffleDice3Player.value2 == 5 && ShuffleDice3Player.d2 == true
           )
            {
                ShuffleDice3Player.mainvalue = ShuffleDice3Player.mainvalue - 5;
                Movered(10);
            }

        }
        else if (!Red3athome() && !Red3atdest() && !ManualValidMoveRed(location[10], 10))
        {
            Movegreen(10);
        }
    }
    public void Red4Move()
    {
        if (Red4athome() == true)
        {
            if (ShuffleDice3Player.value == 5 && ShuffleDice3Player.d1 == true
                || ShuffleDice3Player.value2 == 5 && ShuffleDice3Player.d2 == true
           )
            {
                ShuffleDice3Player.mainvalue = ShuffleDice3Player.mainvalue - 5;
                Movered(11);
            }

        }
        else if (!Red4athome() && !Red4atdest() && !ManualValidMoveRed(location[11], 11))
        {
            Movegreen(11);
        }
    }

    /// <summary>
    /// All four yellow pieces on index 57; Gameover uses this to mark yellow finished.
    /// </summary>
    public bool AllYellowatdest()
    { if (Yellow1atdest() && Yellow2atdest() && Yellow3atdest() && Yellow4atdest())
        {
            return true;
        }
        return false;
    }
    public bool AllGreenatdest()
    {
        if (Green1atdest() && Green2atdest() && Green3atdest() && Green4atdest())
        {
            return true;
        }
        return false;
    }
    public bool AllRedatdest()
    {
        if (Red1atdest() && Red2atdest() && Red3atdest() && Red4atdest())
        {
            return true;
        }
        return false;
    }
    public bool Yellow1atdest()
    {

        // Finished means location equals the colour's last column index: 57 for yellow, 63 for
        // green, 69 for red.
        if (location[0] == 57)
        {
            return true;
        }
        return false;
    }

    public bool Yellow2atdest()
    {
        if (location[1] == 57)
        {
            return true;
        }
        return false;
    }

    public bool Yellow3atdest()
    {
        if (location[2] == 57)
        {
            return true;
        }
        return false;
    }

    public bool Yellow4atdest()
    {
        if (location[3] == 57)
        {
            return true;
        }
        return false;
    }

    public bool Green1atdest()
    {
        if (location[4] == 63)
        {
            return true;
        }
        return false;
    }

    public bool Green2atdest()
    {
        if (location[5] == 63)
        {
            return true;
        }
        return false;
    }

    public bool Green3atdest()
    {
        if (location[6] == 63)
        {
            return true;
        }
        return false;
    }

    public bool Green4atdest()
    {
        if (location[7] == 63)
        {
            return true;
        }
        return false;
    }

    public bool Red1atdest()
    {
        if (location[8] == 69)
        {
            return true;
        }
        return false;
    }

    public bool Red2atdest()
    {
        if (location[9] == 69)
        {
            return true;
        }
        return false;
    }

    public bool Red3atdest()
    {
        if (location[10] == 69)
        {
            return true;
        }
        return false;
    }

    public bool Red4atdest()
    {
        if (location[11] == 69)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// All four yellow pieces standing on their saved yard spots.
    /// </summary>
    public bool AllYellowathome()
    {
        if (Yellow1athome() && Yellow2athome() && Yellow3athome() && Yellow4athome())
        {
            return true;
        }
        return false;
    }

    public bool AllGreenathome()
    {
        if (Green1athome() && Green2athome() && Green3athome() && Green4athome())
        {
            return true;
        }
        return false;
    }

    public bool AllRedathome()
    {
        if (Red1athome() && Red2athome() && Red3athome() && Red4athome())
        {
            return true;
        }
        return false;
    }

    public bool Yellow1athome()
    {

        // Yard state comes from the transform, not from location: the piece counts as home when
        // its x and z match its saved origin within Mathf.Approximately, and y is ignored. While a
        // step animation is running the piece is away from origin, so it reads as not home.
        if (Mathf.Approximately(Pieces[0].transform.position.x, origin[0].x))
        {
            if (Mathf.Approximately(Pieces[0].transform.position.z, origin[0].z))

                return true;
        }
        return false;
    }

    public bool Yellow2athome()
    {
        if (Mathf.Approximately(Pieces[1].transform.position.x, origin[1].x))

        {
            if (Mathf.Approximately(Pieces[1].transform.position.z, origin[1].z))

                return true;


        }
        return false;
    }

    public bool Yellow3athome()
    {
        if (Mathf.Approximately(Pieces[2].transform.position.x, origin[2].x))
            if (Mathf.Approximately(Pieces[2].transform.position.z, origin[2].z))

                return true;


        return false;
    }

    public bool Yellow4athome()
    {
        if (Mathf.Approximately(Pieces[3].transform.position.x, origin[3].x))
        {
            if (Mathf.Approximately(Pieces[3].transform.position.z, origin[3].z))

                return true;
        }
        return false;
    }

    public bool Green1athome()
    {
        if (Mathf.Approximately(Pieces[4].transform.position.x, origin[4].x))
        {
            if (Mathf.Approximately(Pieces[4].transform.position.z, origin[4].z))

                return true;
        }
        return false;
    }

    public bool Green2athome()
    {
        if (Mathf.Approximately(Pieces[5].transform.position.x, origin[5].x))
        {
            if (Mathf.Approximately(Pieces[5].transform.position.z, origin[5].z))

                return true;

        }
        return false;
    }

    public bool Green3athome()
    {
        if (Mathf.Approximately(Pieces[6].transform.position.x, origin[6].x))
        {
            if (Mathf.Approximately(Pieces[6].transform.position.z, origin[6].z))

                return true;
        }
        return false;
    }

    public bool Green4athome()
    {
        if (Mathf.Approximately(Pieces[7].transform.position.x, origin[7].x))
        {
            if (Mathf.Approximately(Pieces[7].transform.position.z, origin[7].z))

                return true;
        }
        return false;
    }

    public bool Red1athome()
    {

        if (Mathf.Approximately(Pieces[8].transform.position.x, origin[8].x))
        {
            if (Mathf.Approximately(Pieces[8].transform.position.z, origin[8].z))

                return true;
        }
        return false;
    }

    public bool Red2athome()
    {

        if (Mathf.Approximately(Pieces[9].transform.position.x, origin[9].x))
        {
            if (Mathf.Approximately(Pieces[9].transform.position.z, origin[9].z))

                return true;
        }
        return false;
    }

    public bool Red3athome()
    {
        if (Mathf.Approximately(Pieces[10].transform.position.x, origin[10].x))
        {
            if (Mathf.Approximately(Pieces[10].transform.position.z, origin[10].z))

                return true;

        }
        return false;
    }

    public bool Red4athome()
    {
        if (Mathf.Approximately(Pieces[11].transform.position.x, origin[11].x))
        {
            if (Mathf.Approximately(Pieces[11].transform.position.z, origin[11].z))


                return true;
        }
        return false;
    }
    //Supporting Functions
    private void UpdateSelection()
    {
        // Without a main camera the stored selection keeps its last value.
        if (!Camera.main)
        {
            Debug.Log("Camera Not Found");
            return;
        }
        RaycastHit hit;
        // The ray is limited to 100 units and to objects on the LudoPlane layer.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100.0f, LayerMask.GetMask("LudoPlane")))
        {
            // Casting to int truncates toward zero, so a hit at (3.7, 0, 12.2) selects column 3,
            // row 12.
            selectionX = (int)hit.point.x;
            selectionY = (int)hit.point.z;

        }
        else
        {
            selectionX = -1;
            selectionY = -1;
        }
    }
    /// <summary>
    /// Draws a 15 by 15 grid of one-unit cells on the x-z plane with Debug.DrawLine, so it shows
    /// only in the editor views, not in a build.
    /// </summary>
    void DrawLudoBoard()
    {
        Vector3 widthLine = Vector3.right * 15;
        Vector3 heightLine = Vector3.forward * 15;
        for (int i = 0; i <= 15; i++)
        {


            // Lines along x, one per row boundary from z = 0 to z = 15.
            start = Vector3.forward * i;
            Debug.DrawLine(start, start + widthLine);
            for (int j = 0; j <= 15; j++)
            {
                start = Vector3.right * j;
                Debug.DrawLine(start, start + heightLine);

            }
        }
        //Draw the selection
        if (selectionX >= 0 && selectionY >= 0)
        {
            // Marks the selected cell with an X across its two diagonals; selection -1 skips this.
            Debug.DrawLine(Vector3.forward * selectionY + Vector3.right * selectionX,
                 Vector3.forward * (selectionY + 1) + Vector3.right * (selectionX + 1));
            Debug.DrawLine(Vector3.forward * (selectionY + 1) + Vector3.right * selectionX,
                Vector3.forward * selectionY + Vector3.right * (selectionX + 1));
        }

    }


}
