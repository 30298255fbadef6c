/*
 * Runs a two-player board for yellow (pieces 0 to 3) and green (pieces 4 to 7): it keeps each
 * piece's index into the path list in location and turns the die values held in ShuffleDice2Player
 * into step-by-step animated moves. Moves are requested through Play, CPU or the per-piece ...Move
 * methods, and each of these starts the Move coroutine through Moveyellow or Movegreen only while
 * that colour has the turn. Move walks the piece, then settles capture and stacking and marks the
 * dice spent through ChangeValuesofisused. It then either ends the turn with Aftermove or lets
 * CheckAutomove decide whether the remaining value has any use. Turn, die and flag state is static
 * and shared with ShuffleDice2Player, and OnDestroy resets this class's static flags. Every frame,
 * Update handles the Escape overlay, disables finished pieces and tracks the board cell under the
 * cursor.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;

public class LudoManager2Player : MonoBehaviour
{
    /// <summary>
    /// Board positions indexed by track number, built once in Start with 64 entries: 0 to 51 are
    /// the shared loop, 52 to 57 the yellow finishing column and 58 to 63 the green one. A piece's
    /// location value is an index into this list.
    /// </summary>
    public List<Vector3> path;
    /// <summary>
    /// Home positions of the eight pieces, copied from their scene positions in Start in the same
    /// order as Pieces; the athome checks compare against these, and TowardsHome puts captured
    /// pieces back onto them.
    /// </summary>
    public List<Vector3> origin;
    /// <summary>
    /// Track index per piece, in Pieces order. Yellow uses -1 for home and finishes at 57; green
    /// uses 25 for home and finishes at 63. Green's home value equals the index of a real loop
    /// tile, which is why several methods treat 25 specially for green pieces.
    /// </summary>
    public List<int> location;
    /// <summary>
    /// Static, so it keeps its contents across instances and scene loads; Start appends the yellow
    /// sprite first and the green one second.
    /// </summary>
    public static List<Sprite> PiecesSprite = new List<Sprite>();
    /// <summary>
    /// Moveyellow and Movegreen refuse to start a move for the colour not on turn, and Aftermove
    /// flips this value.
    /// </summary>
    public static bool isYellowTurn = true;
    /// <summary>
    /// Toggled by Escape in QuiteControl; while set, the quit overlay is shown and the dise
    /// collider is off.
    /// </summary>
    public static bool EscapeFlag = false;
    /// <summary>
    /// Cleared by CheckAutomove and by OnDestroy.
    /// </summary>
    public static bool cpuflag = false;
    /// <summary>
    /// Scratch start point reused by DrawLudoBoard for each grid line it draws.
    /// </summary>
    private Vector3 start;
    /// <summary>
    /// Prefab placed at the board centre once one colour has all four pieces at its destination.
    /// </summary>
    public GameObject gameover;
    /// <summary>
    /// Supplies tile centres for path and the per-piece offset positions used when pieces share a
    /// tile.
    /// </summary>
    private TilePosition tilePosition = new TilePosition();

    /// <summary>
    /// Must hold eight pieces in yellow-then-green order before Start runs, since Start and the
    /// per-piece methods index it by fixed numbers 0 to 7.
    /// </summary>
    public List<GameObject> Pieces = new List<GameObject>();
    /// <summary>
    /// Quit overlay, located in Start by the object name "Image" and shown or hidden by
    /// QuiteControl.
    /// </summary>
    public static Image quite;

    // Yellow pieces are indices 0 to 3, green pieces are indices 4 to 7
    public List<int> valid = new List<int>();
    /// <summary>
    /// Board cell under the cursor, taken from the truncated x and z of the ray hit; -1 means the
    /// ray hit nothing.
    /// </summary>
    private int selectionX = -1;
    private int selectionY = -1;
    /// <summary>
    /// Cell edge length in world units for the debug grid.
    /// </summary>
    private int boxsize = 1;
    /// <summary>
    /// Static fields keep their values across scene loads in Unity, so the turn, escape and cpu
    /// flags go back to their starting values when this manager is destroyed.
    /// </summary>
    void OnDestroy()
    {
        isYellowTurn = true;
        EscapeFlag = false;
        cpuflag = false;
    }
    /// <summary>
    /// origin is read from the pieces' transforms here, so each piece must stand on its home spot
    /// when the scene starts.
    /// </summary>
    void Start()
    {
        //Initialize Piece Location
        for (int i = 0; i < 4; i++)
        {
            // Yellow pieces start at the home value -1, so their first step lands on path[0].
            location.Add(-1);
        }
        for (int i = 4; i < 8; i++)
        {
            // Green pieces start at 25, so their first step lands on path[26]; stepping never
            // brings a green piece onto 25, because Move redirects it from 24 into its column.
            location.Add(25);
        }
        // GameObject.Find only finds active objects, so the overlay has to be active when the
        // scene loads; it is hidden right after being found.
        quite = GameObject.Find("Image").GetComponent<Image>();
        quite.gameObject.SetActive(false);
        //User Customised Name Set
        GameObject.FindGameObjectWithTag("P1Name").GetComponent<Text>().text = PlayerName.p1;
        GameObject.FindGameObjectWithTag("P2Name").GetComponent<Text>().text = PlayerName.p2;
        // Initialize Path With Each Possible Move for optimisation
        path.Add(tilePosition.GetTileCenter(8, 13)); //0//58
        // Entries 0 to 51 (this one is 1) form the shared loop in movement order. Yellow enters at
        // 0 and green at 26, and only green wraps from 51 back to 0.
        path.Add(tilePosition.GetTileCenter(8, 12)); //1//59
        path.Add(tilePosition.GetTileCenter(8, 11)); //2//60
        path.Add(tilePosition.GetTileCenter(8, 10)); //3//61
        path.Add(tilePosition.GetTileCenter(8, 9));  //4//62
        path.Add(tilePosition.GetTileCenter(9, 8));  //5//13
        path.Add(tilePosition.GetTileCenter(10, 8)); //6//14
        path.Add(tilePosition.GetTileCenter(11, 8)); //7//15
        path.Add(tilePosition.GetTileCenter(12, 8)); //8//16
        path.Add(tilePosition.GetTileCenter(13, 8)); //9//17
        path.Add(tilePosition.GetTileCenter(14, 8)); //10//18
        path.Add(tilePosition.GetTileCenter(14, 7)); //11//19
        path.Add(tilePosition.GetTileCenter(14, 6)); //12//20
        path.Add(tilePosition.GetTileCenter(13, 6)); //13//21
        path.Add(tilePosition.GetTileCenter(12, 6)); //14//22
        path.Add(tilePosition.GetTileCenter(11, 6)); //15//23
        path.Add(tilePosition.GetTileCenter(10, 6)); //16//24
        path.Add(tilePosition.GetTileCenter(9, 6));  //17//25
        path.Add(tilePosition.GetTileCenter(8, 5));  //18//0
        path.Add(tilePosition.GetTileCenter(8, 4));  //19//1
        path.Add(tilePosition.GetTileCenter(8, 3));  //20//2
        path.Add(tilePosition.GetTileCenter(8, 2));  //21//3
        path.Add(tilePosition.GetTileCenter(8, 1));  //22//4
        path.Add(tilePosition.GetTileCenter(8, 0));  //23//5
        path.Add(tilePosition.GetTileCenter(7, 0));  //24//6
        path.Add(tilePosition.GetTileCenter(6, 0));  //25//7
        path.Add(tilePosition.GetTileCenter(6, 1));  //26//8
        path.Add(tilePosition.GetTileCenter(6, 2));  //27//9
        path.Add(tilePosition.GetTileCenter(6, 3));  //28//10
        path.Add(tilePosition.GetTileCenter(6, 4));  //29//11
        path.Add(tilePosition.GetTileCenter(6, 5));  //30//12
        path.Add(tilePosition.GetTileCenter(5, 6));  //31//26
        path.Add(tilePosition.GetTileCenter(4, 6));  //32//27
        path.Add(tilePosition.GetTileCenter(3, 6));  //33//28
        path.Add(tilePosition.GetTileCenter(2, 6));  //34//29
        path.Add(tilePosition.GetTileCenter(1, 6));  //35//30
        path.Add(tilePosition.GetTileCenter(0, 6));  //36//31
        path.Add(tilePosition.GetTileCenter(0, 7));  //37//32
        path.Add(tilePosition.GetTileCenter(0, 8));  //38//33
        path.Add(tilePosition.GetTileCenter(1, 8));  //39//34
        path.Add(tilePosition.GetTileCenter(2, 8));  //40//35
        path.Add(tilePosition.GetTileCenter(3, 8));  //41//36
        path.Add(tilePosition.GetTileCenter(4, 8));  //42//37
        path.Add(tilePosition.GetTileCenter(5, 8));  //43//38
        path.Add(tilePosition.GetTileCenter(6, 9));  //44//39
        path.Add(tilePosition.GetTileCenter(6, 10));  //45//40
        path.Add(tilePosition.GetTileCenter(6, 11));  //46//41
        path.Add(tilePosition.GetTileCenter(6, 12));  //47//42
        path.Add(tilePosition.GetTileCenter(6, 13));  //48//43
        path.Add(tilePosition.GetTileCenter(6, 14));  //49//44
        path.Add(tilePosition.GetTileCenter(7, 14)); // 50 //45
        // Index 51 is the last loop tile. A green piece stepping off it is reset to -1, so it
        // continues at 0. Yellow leaves the loop at 50 and skips this tile.
        path.Add(tilePosition.GetTileCenter(8, 14));  //51//46
        //Green people going home
        path.Add(tilePosition.GetTileCenter(7, 13));  //52//47
        // Entries 52 to 57 (this one is 53) form the column yellow pieces take from index 50; 57,
        // at tile (7, 8), is the yellow destination.
        path.Add(tilePosition.GetTileCenter(7, 12));  //53//48
        path.Add(tilePosition.GetTileCenter(7, 11));  //54//49
        path.Add(tilePosition.GetTileCenter(7, 10));  //55//50
        path.Add(tilePosition.GetTileCenter(7, 9));   //56//51
        path.Add(tilePosition.GetTileCenter(7, 8));   //57//52
        // Entries 58 to 63 form the column green pieces take from index 24; 63, at tile (7, 6), is
        // the green destination and the last entry.
        path.Add(tilePosition.GetTileCenter(7, 1));   //58//59
        path.Add(tilePosition.GetTileCenter(7, 2));   //59//60
        path.Add(tilePosition.GetTileCenter(7, 3));   //60//61
        path.Add(tilePosition.GetTileCenter(7, 4));   //61//62
        path.Add(tilePosition.GetTileCenter(7, 5));   //62//63
        path.Add(tilePosition.GetTileCenter(7, 6));   //63//I AM CENTER //no returns 
        // origin is filled in Pieces order, so origin[i] is the home of Pieces[i].
        for (int i = 0; i < 8; i++)
        {
            //Initiate home Locations
            origin.Add(Pieces[i].transform.position);
        }
        //Initiate Sprites
        PiecesSprite.Add(Pieces[0].GetComponent<SpriteRenderer>().sprite);
        // PiecesSprite index 0 comes from the first yellow piece and index 1 from the first green
        // piece.
        PiecesSprite.Add(Pieces[4].GetComponent<SpriteRenderer>().sprite);
    }
    /// <summary>
    /// True only when all four yellow pieces are on the board (neither at home nor finished) and
    /// each has an unspent die value that fits its remaining distance. ValidMoveYellow returns
    /// false when a value fits, hence the negations.
    /// </summary>
    public bool AllYellowValidMove()
    {
        if (!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0) &&
        !Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1) &&
        !Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2) &&
        !Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Green counterpart of AllYellowValidMove, over pieces 4 to 7.
    /// </summary>
    public bool AllGreenValidMove()
    {
        if (!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4) &&
        !Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5) &&
        !Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6) &&
        !Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Picks and plays a piece for the side on turn, using the die values in ShuffleDice2Player.
    /// valid receives slot numbers 0 to 3 for either colour, and these map to
    /// Yellow1Move..Yellow4Move or Green1Move..Green4Move. A piece is started directly only when it
    /// is the sole candidate, except in the branch where a 5 is showing and no board piece can use
    /// a value; there a candidate is picked at random.
    /// </summary>
    public void CPU()
    {
        // mainvalue of -1 means no die value is pending, so nothing is chosen.
        if (ShuffleDice2Player.mainvalue != -1)
        {
            // Cleared on every call so candidates from an earlier turn never carry over.
            valid.Clear();
            if (isYellowTurn)
            {
                // A 5 on either die lets a piece leave home, so this branch also looks at home
                // pieces.
                if (ShuffleDice2Player.value == 5 || ShuffleDice2Player.value2 == 5)
                {
                    // True when at least one yellow piece on the board has a die value that fits
                    // its remaining distance.
                    if (!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0) ||
                    !Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1) ||
                    !Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2) ||
                    !Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3))
                    {
                        valid.Clear();
                        if (!Yellow1athome() && !Yellow1atdest())
                        {
                            // A board piece qualifies when mainvalue, or either single die value,
                            // fits its remaining distance.
                            if (!ManualValidMoveYellow(location[0], 0) || !ValidMoveYellow(location[0], 0))
                            {
                                // Board pieces are only listed while no yellow piece is at home;
                                // with any piece at home the list stays empty here, and this
                                // branch starts no move.
                                if (!Yellow1athome() && !Yellow2athome() && !Yellow3athome() && !Yellow4athome())
                                {
                                    valid.Add(0);
                                }
                            }
                        }
                        if (!Yellow2athome() && !Yellow2atdest())
                        {
                            if (!ManualValidMoveYellow(location[1], 1) || !ValidMoveYellow(location[1], 1))
                            {
                                if (!Yellow1athome() && !Yellow2athome() && !Yellow3athome() && !Yellow4athome())
                                {
                                    valid.Add(1);
                                }
                            }
                        }
                        if (!Yellow3athome() && !Yellow3atdest())
                        {
                            if (!ManualValidMoveYellow(location[2], 2) || !ValidMoveYellow(location[2], 2))
                            {
                                if (!Yellow1athome() && !Yellow2athome() && !Yellow3athome() && !Yellow4athome())
                                {
                                    valid.Add(2);
                                }
                            }

                        }
                        if (!Yellow4athome() && !Yellow4atdest())
                        {
                            if (!ManualValidMoveYellow(location[3], 3) || !ValidMoveYellow(location[3], 3))
                            {
                                if (!Yellow1athome() && !Yellow2athome() && !Yellow3athome() && !Yellow4athome())
                                {
                                    valid.Add(3);
                                }
                            }
                        }

                        // Only a single candidate is played automatically; with two or more,
                        // nothing is started here.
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
                        // Here no board piece can use a value. With all four pieces at home, any
                        // of them may come out, so every slot is a candidate.
                        if (AllYellowathome())
                        {
                            valid.Add(0);
                            valid.Add(1);
                            valid.Add(2);
                            valid.Add(3);
                        }
                        else if (Yellow1athome() || Yellow2athome() || Yellow3athome() || Yellow4athome())
                        {
                            // Home pieces are candidates because the 5 lets them leave. Board
                            // pieces are added only when mainvalue fits their distance. The two
                            // groups exclude each other, so no slot is listed twice.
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
                        // Example: with pieces 0 and 2 at home and the others unable to move,
                        // valid is [0, 2], and the random index picks Yellow1Move or Yellow3Move.
                        if (valid.Count > 0)
                        {
                            // The result is used directly as an index into valid, so it has to
                            // fall between 0 and valid.Count - 1.
                            int index = ShuffleDice2Player.Genrandom(0, valid.Count);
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
                    // Without a 5 no home piece can leave, so with all four at home there is no
                    // candidate.
                    if (AllYellowathome())
                    {
                        valid.Clear();
                    }
                    else
                    {
                        // Each board piece whose distance fits mainvalue or a single die value
                        // becomes a candidate.
                        if (!Yellow1athome() && !Yellow1atdest())
                        {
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
                    // Only a single candidate is played; with zero or several candidates, nothing
                    // starts.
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
            else if (!isYellowTurn)
            {
                // Green follows the yellow logic with pieces 4 to 7 but stores slots 0 to 3 in
                // valid, so slot 0 means Green1Move.
                if (ShuffleDice2Player.value == 5 || ShuffleDice2Player.value2 == 5)
                {
                    if (!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4) ||
                    !Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5) ||
                    !Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6) ||
                    !Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7))
                    {

                        valid.Clear();
                        if (!Green1athome() && !Green1atdest())
                        {
                            if (!ManualValidMoveGreen(location[4], 4) || !ValidMoveGreen(location[4], 4))
                            {
                                if (!Green1athome() && !Green2athome() && !Green3athome() && !Green4athome())
                                {
                                    valid.Add(0);
                                }
                            }
                        }
                        if (!Green2athome() && !Green2atdest())
                        {
                            if (!ManualValidMoveGreen(location[5], 5) || !ValidMoveGreen(location[5], 5))
                            {
                                if (!Green1athome() && !Green2athome() && !Green3athome() && !Green4athome())
                                {
                                    valid.Add(1);
                                }
                            }
                        }
                        if (!Green3athome() && !Green3atdest())
                        {
                            if (!ManualValidMoveGreen(location[6], 6) || !ValidMoveGreen(location[6], 6))
                            {
                                if (!Green1athome() && !Green2athome() && !Green3athome() && !Green4athome())
                                {
                                    valid.Add(2);
                                }
                            }

                        }
                        if (!Green4athome() && !Green4atdest())
                        {
                            if (!ManualValidMoveGreen(location[7], 7) || !ValidMoveGreen(location[7], 7))
                            {
                                if (!Green1athome() && !Green2athome() && !Green3athome() && !Green4athome())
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
                    else
                    {
                        // Same fallback as for yellow: every home piece, plus board pieces whose
                        // distance fits mainvalue.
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
                            // As for yellow, the returned index must be below valid.Count.
                            int index = ShuffleDice2Player.Genrandom(0, valid.Count);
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
                    // Without a 5, green pieces at home cannot leave, so all-at-home yields no
                    // candidate.
                    if (AllGreenathome())
                    {
                        valid.Clear();
                    }
                    else
                    {
                        if (!Green1athome() && !Green1atdest())
                        {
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
                    // Only a single green candidate is played.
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
    /// Plays the piece with the given index; an index of the colour not on turn, or outside 0 to 7,
    /// is ignored. Green indices here are 4 to 7, unlike the 0 to 3 slots CPU uses.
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
        else if (!isYellowTurn)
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
    }
    /// <summary>
    /// Ends the turn through Aftermove when the side on turn cannot use any remaining value; Move
    /// calls it after one die has been spent while the other is still open. With a 5 showing and
    /// any piece at home it does nothing, because a piece could still come out.
    /// </summary>
    public void CheckAutomove()
    {
        cpuflag = false;
        if (isYellowTurn)
        {
            if (ShuffleDice2Player.value == 5 || ShuffleDice2Player.value2 == 5)
            {
                if (Yellow1athome() || Yellow2athome() || Yellow3athome() || Yellow4athome())
                {

                }
                else
                {
                    // True when every yellow piece is finished or too far for all remaining
                    // values; no piece is at home in this branch.
                    if (!(!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0) || !Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1) || !Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2) || !Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3)))
                    {
                        Aftermove();
                    }
                }
            }

            else
            {
                // Without a 5, home pieces cannot move, so if all four are home the turn passes at
                // once.
                if (AllYellowathome())
                {
                    Aftermove();
                }
                else if (!(!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0) || !Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1) || !Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2) || !Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3)))
                {
                    Aftermove();
                }
            }
        }
        else if (!isYellowTurn)
        {
            // Green mirror of the yellow checks, over pieces 4 to 7.
            if (ShuffleDice2Player.value == 5 || ShuffleDice2Player.value2 == 5)
            {
                if (Green1athome() || Green2athome() || Green3athome() || Green4athome())
                {

                }
                else
                {
                    if (!(!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4) || !Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5) || !Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6) || !Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7)))
                    {
                        Aftermove();
                    }
                }
            }
            else
            {
                if (AllGreenathome())
                {
                    Aftermove();
                }
                else if (!(!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4) || !Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5) || !Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6) || !Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7)))
                {
                    Aftermove();
                }
            }
        }


    }
    /// <summary>
    /// Turning off the colliders stops clicks on these pieces while a move is animating.
    /// </summary>
    private void DeactiveYellow()
    {
        for (int x = 0; x < 4; x++)
        { //Yellow Deativation
            Pieces[x].GetComponent<BoxCollider>().enabled = false;
        }
    }
    /// <summary>
    /// This also re-enables finished pieces; PiecesFreeze turns those back off on the next Update.
    /// </summary>
    public void ActiveYellow()
    {
        for (int x = 0; x < 4; x++)
        { //Yellow Activation
            Pieces[x].GetComponent<BoxCollider>().enabled = true;
        }
    }
    private void DeactiveGreen()
    {
        for (int x = 4; x < 8; x++)
        { //Green Deativation
            Pieces[x].GetComponent<BoxCollider>().enabled = false;
        }
    }
    public void ActiveGreen()
    {
        for (int x = 4; x < 8; x++)
        {   //Green Activation
            Pieces[x].GetComponent<BoxCollider>().enabled = true;
        }
    }
    /// <summary>
    /// Closes a turn in a fixed order. It re-enables the colliders of the side that just moved and
    /// clears every die value to -1. It then destroys the go and go2 objects and passes the turn
    /// unless prevalue is 10. Finally it puts the dise object back at the new side's position with
    /// its renderer and collider on. The rolled, used and selected flags are cleared last, so the
    /// next roll starts from a blank state.
    /// </summary>
    public void Aftermove()
    {
        // Runs before the turn flips, so it re-enables the colour whose colliders Move turned off.
        if (isYellowTurn)
        {
            ActiveYellow();
        }
        else if (!isYellowTurn)
        {
            ActiveGreen();
        }
        //Asigning mainvales to -1
        ShuffleDice2Player.mainvalue = -1;
        ShuffleDice2Player.value2 = -1;
        ShuffleDice2Player.value = -1;
        //Destroying Extra dies
        Destroy(ShuffleDice2Player.go);
        Destroy(ShuffleDice2Player.go2);

        //Activate and Deactivate and stuff
        GameObject dice = ShuffleDice2Player.dise;
        //Giving out who has the turn 
        if (ShuffleDice2Player.prevalue == 10)
        {
        }
        else
        {
            // The turn goes to the other colour unless prevalue is 10, in which case the same side
            // keeps it.
            isYellowTurn = !isYellowTurn;
        }
        // The dise object is placed at the position of whichever colour now has the turn, rotated
        // 90 degrees about x.
        if (isYellowTurn)
        {
            dice.transform.SetPositionAndRotation(DiseOriginPos.DiseYellow, Quaternion.Euler(90, 0, 0));
        }
        else
        {
            dice.transform.SetPositionAndRotation(DiseOriginPos.DiseGreen, Quaternion.Euler(90, 0, 0));
        }
        dice.GetComponent<Renderer>().enabled = true;
        dice.GetComponent<BoxCollider>().enabled = true;
        // The dice state now reads as not rolled, with no die used or selected.
        ShuffleDice2Player.diceshuffled = false;
        ShuffleDice2Player.go2isused = false;
        ShuffleDice2Player.goisused = false;
        ShuffleDice2Player.d2 = false;
        ShuffleDice2Player.d1 = false;
    }
    /// <summary>
    /// Moves transform from its current position to position over timeToMove seconds, one step per
    /// frame. t passes 1 on the last frame, and Vector3.Lerp clamps it, so the object ends exactly
    /// on position. At 0.2 seconds and 60 frames per second, this takes about 12 frames.
    /// </summary>
    public System.Collections.IEnumerator MoveToPosition(Transform transform, Vector3 position, float timeToMove)
    {
        var currentPos = transform.position;
        var t = 0f;
        while (t < 1f)
        {
            t += Time.deltaTime / timeToMove;
            transform.position = Vector3.Lerp(currentPos, position, t);
            yield return null;
        }
    }
    /// <summary>
    /// Walks piece x along path for mainvalue + 1 steps. It then resolves capture and stacking,
    /// spends the dice, and either ends the turn or hands over to CheckAutomove. The moving
    /// colour's colliders and the go and go2 colliders are off during the walk, so no second move
    /// can start. The win check at the end runs unless the coroutine stops early.
    /// </summary>
    private System.Collections.IEnumerator Move(int x)
    {
        if (isYellowTurn)
        {
            DeactiveYellow();
        }
        else if (!isYellowTurn)
        {
            DeactiveGreen();
        }
        // go and go2 are used here without a null check, so both must exist when a move starts.
        ShuffleDice2Player.go.GetComponent<BoxCollider>().enabled = false;
        ShuffleDice2Player.go2.GetComponent<BoxCollider>().enabled = false;
        bool skipMove = false;
        if (ShuffleDice2Player.mainvalue != -1)
        {
            // A yellow piece already in its column (52 or higher) that no remaining value fits
            // cannot move.
            if (location[x] >= 52 && (x == 0 || x == 1 || x == 2 || x == 3))
            {
                if (ValidMoveYellow(location[x], x))
                {

                    // If another yellow piece can still use a value, the coroutine stops here
                    // without moving; otherwise no yellow move exists and the turn is ended.
                    if (!ValidMoveYellow(location[0], 0) || !ValidMoveYellow(location[1], 1) || !ValidMoveYellow(location[2], 2) || !ValidMoveYellow(location[3], 3))
                    {
                        yield break;
                    }
                    Aftermove();
                    skipMove = true;
                }
            }
            // Same check for a green piece in its column (58 or higher); skipMove keeps it from
            // running once the yellow branch has already ended the turn.
            if (!skipMove && location[x] >= 58 && (x == 4 || x == 5 || x == 6 || x == 7))
            {
                if (ValidMoveGreen(location[x], x))
                {
                    if (!ValidMoveGreen(location[4], 4) || !ValidMoveGreen(location[5], 5) || !ValidMoveGreen(location[6], 6) || !ValidMoveGreen(location[7], 7))
                    {
                        yield break;
                    }
                    Aftermove();
                    skipMove = true;
                }
            }
            // Runs from 0 to mainvalue inclusive, so mainvalue + 1 iterations: mainvalue 2 gives
            // three steps. The loop also stops as soon as skipMove is set.
            for (int i = 0; !skipMove && i <= ShuffleDice2Player.mainvalue; i++)
            {
                // A piece already at its destination does not step, but the final iteration below
                // still runs the end-of-move handling.
                if ((location[x] == 57 && (x == 0 || x == 1 || x == 2 || x == 3)) || (location[x] == 63 && (x == 4 || x == 5 || x == 6 || x == 7)))
                {

                }
                else
                {
                    // Before x leaves its tile, a lone piece it leaves behind is restored to full
                    // size and recentred.
                    Increasesize(location[x], x);
                    Pieces[x].transform.localScale = new Vector3(0.96f, 0.96f, 0.96f);
                    // The 51 check must come before the 50 check. Yellow at 50 becomes 51 here,
                    // and with the checks reversed it would then be reset to -1 and sent round the
                    // loop again; in this order it steps to path[52]. Green at 51 is reset to -1
                    // and steps to path[0].
                    if (location[x] == 51)
                    {
                        location[x] = -1;
                    }
                    if (location[x] == 50)
                    {
                        if (x == 0 || x == 1 || x == 2 || x == 3)
                        {
                            location[x] = 51;
                        }
                    }
                    // Green at 24 is set to 57, so its next step lands on 58, the start of its
                    // column, instead of 25.
                    if (location[x] == 24)
                    {
                        if (x == 4 || x == 5 || x == 6 || x == 7)
                        {
                            location[x] = 57;
                        }
                    }
                    PlaySound();
                    // The animation lasts 0.2 seconds and the wait below is also 0.2 seconds, so
                    // each step finishes before the next begins; location is advanced right after
                    // the animation starts.
                    StartCoroutine(MoveToPosition(Pieces[x].transform, path[location[x] + 1], 0.2f));
                    location[x]++;
                    yield return new WaitForSeconds(0.2f);
                }
                // End-of-move handling, run once on the last iteration.
                if (i == ShuffleDice2Player.mainvalue)
                {
                    // Overlapping pieces 
                    if (isYellowTurn)
                    {
                        ActiveYellow();
                    }
                    else if (!isYellowTurn)
                    {
                        ActiveGreen();
                    }
                    ShuffleDice2Player.go.GetComponent<BoxCollider>().enabled = true;
                    ShuffleDice2Player.go2.GetComponent<BoxCollider>().enabled = true;

                    // Capture is resolved before Decreasesize, so a captured piece has already
                    // gone home and is not laid out on this tile.
                    Anypieceishere(location[x], x);
                    Decreasesize(location[x], x);
                    // ChangeMainValue belongs to ShuffleDice2Player; ChangeValuesofisused then
                    // marks which dice are spent from the d1 and d2 flags.
                    ShuffleDice2Player.ChangeMainValue();
                    ChangeValuesofisused();
                    yield return new WaitForSeconds(0.2f);
                    // Both dice spent ends the turn; otherwise CheckAutomove passes it only if the
                    // remaining value has no use.
                    if (ShuffleDice2Player.goisused == true && ShuffleDice2Player.go2isused == true)
                    {
                        //If die1 and die2 were used
                        Aftermove();
                    }
                    else
                    {
                        //If Die1 or Die2 was used
                        CheckAutomove();
                    }
                }
            }
        }
        // Either colour having all four pieces finished ends the game. The game-over prefab
        // appears at the board centre (7.5, 0, 7.5), all piece colliders and the dise collider are
        // turned off, and AdsManager.Show is called.
        if (AllYellowatdest())
        {
            Instantiate(gameover, new Vector3(7.5f, 0, 7.5f), Quaternion.Euler(90, 0, 0));
            ShuffleDice2Player.dise.GetComponent<BoxCollider>().enabled = false;
            freezAlll();
            AdsManager.Show();
        }
        else if (AllGreenatdest())
        {
            Instantiate(gameover, new Vector3(7.5f, 0, 7.5f), Quaternion.Euler(90, 0, 0));
            ShuffleDice2Player.dise.GetComponent<BoxCollider>().enabled = false;
            freezAlll();
            AdsManager.Show();
        }
    }

    /// <summary>
    /// Locks the board by disabling every piece collider and the dise collider.
    /// </summary>
    public void freezAlll()
    {
        DeactiveGreen();
        DeactiveYellow();
        ShuffleDice2Player.dise.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Plays only when Audio.sound is set; the source is looked up by object name on every step.
    /// </summary>
    private void PlaySound()
    {
        // Play sound
        if (Audio.sound)
        {
            GameObject.Find("Audio Source").GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// d1 and d2 mark which dice went into this move. When both are set, both are marked used. When
    /// only one is set, that one is marked used and its value is cleared to -1, so the validity
    /// checks ignore it afterwards. Each selection flag is cleared after use, and with neither set
    /// nothing changes.
    /// </summary>
    private void ChangeValuesofisused()
    {
        if (ShuffleDice2Player.d1 && ShuffleDice2Player.d2)
        {
            ShuffleDice2Player.goisused = true;
            ShuffleDice2Player.go2isused = true;
            ShuffleDice2Player.d1 = ShuffleDice2Player.d2 = false;
        }
        else if (ShuffleDice2Player.d1 && !ShuffleDice2Player.d2)
        {
            ShuffleDice2Player.goisused = true;
            ShuffleDice2Player.value = -1;
            ShuffleDice2Player.d1 = false;
        }
        else if (ShuffleDice2Player.d2 && !ShuffleDice2Player.d1)
        {
            ShuffleDice2Player.go2isused = true;
            ShuffleDice2Player.value2 = -1;
            ShuffleDice2Player.d2 = false;
        }
    }
    /// <summary>
    /// Returns false when at least one unspent value fits the piece's remaining distance, and true
    /// otherwise, including for a piece at home (-1). Callers negate it to mean "this piece can
    /// move".
    /// </summary>
    private bool ValidMoveYellow(int loc, int x)
    {
        if (loc == -1)
        {
            return true;
        }
        else
        {
            int remaining = 0;
            // On the loop (0 to 50) the piece needs 56 - loc steps. From 50 that is 6 steps, 50 to
            // 52 and then on to 57, because Move skips 51.
            if (loc >= 0 && loc <= 50)
            {
                remaining = 56 - loc;
            }
            else
            {
                // In the column (52 to 57) the distance is 57 - loc; at 57 it is 0, no value is
                // below 0, so a finished piece reports true.
                remaining = 57 - loc;
            }
            Debug.Log("YellowRemaining Location [" + loc + "]  :  " + remaining);
            // A value v takes v + 1 steps, so it fits when v < remaining. Example: at 52,
            // remaining is 5, so values 0 to 4 fit and 5 does not.
            if (((ShuffleDice2Player.mainvalue < remaining && ShuffleDice2Player.mainvalue != -1) || (ShuffleDice2Player.value < remaining && ShuffleDice2Player.value != -1) || (ShuffleDice2Player.value2 < remaining && ShuffleDice2Player.value2 != -1)))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Same distance rule as ValidMoveYellow, but only mainvalue is tested; the per-piece Move
    /// methods use it to decide whether mainvalue fits.
    /// </summary>
    private bool ManualValidMoveYellow(int loc, int x)
    {
        if (loc == -1)
        {
            return true;
        }
        else
        {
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
            if (ShuffleDice2Player.mainvalue < remaining && ShuffleDice2Player.mainvalue != -1)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Green version with home value 25: returns false when some unspent value fits the distance to
    /// 63, and true otherwise.
    /// </summary>
    private bool ValidMoveGreen(int loc, int x)
    {
        if (loc == 25)
        {
            return true;
        }
        else
        {
            int remaining = 0;
            // In the green column (58 to 63) the distance is 63 - loc.
            if (loc >= 58)
            {
                remaining = 63 - loc;
            }
            else
            if (loc > -1 && loc < 25)
            {
                // From 0 to 24 the piece needs 30 - loc steps: 24 steps to reach 24, one into 58
                // and five more to 63. Example: at 10, remaining is 20.
                remaining = (63 - loc) - 33;
            }
            else
            if (loc > 25 && loc < 52)
            {
                // From 26 to 51 it needs 82 - loc steps. From 26 that is 25 steps to 51, one to
                // wrap to 0 and 30 more, 56 in total.
                remaining = (63 - loc) + 19;
            }
            Debug.Log("GreenRemaining Location [" + loc + "]  :  " + remaining);
            // A loc outside these ranges leaves remaining at 0, so no value fits and the method
            // returns true.
            if ((ShuffleDice2Player.mainvalue < remaining && ShuffleDice2Player.mainvalue != -1) || (ShuffleDice2Player.value < remaining && ShuffleDice2Player.value != -1) || (ShuffleDice2Player.value2 < remaining && ShuffleDice2Player.value2 != -1))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Green counterpart of ManualValidMoveYellow: only mainvalue is compared with the distance.
    /// </summary>
    private bool ManualValidMoveGreen(int loc, int x)
    {
        if (loc == 25)
        {
            return true;
        }
        else
        {
            int remaining = 0;
            if (loc >= 58)
            {
                remaining = 63 - loc;
            }
            else
            if (loc > -1 && loc < 25)
            {
                remaining = (63 - loc) - 33;
            }
            else
            if (loc > 25 && loc < 52)
            {
                remaining = (63 - loc) + 19;
            }
            Debug.Log("GreenRemaining Location [" + loc + "]  :  " + remaining);
            if ((ShuffleDice2Player.mainvalue < remaining && ShuffleDice2Player.mainvalue != -1))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Resolves a capture after piece x lands on loc, except on the eight listed indices. If
    /// exactly one piece of the other colour is there and none of x's own colour, that piece is
    /// sent home and x is sent straight to its destination.
    /// </summary>
    private void Anypieceishere(int loc, int x)
    {
        int samepiece = 0;
        if (loc == 0 || loc == 8 || loc == 13 || loc == 21 || loc == 26 || loc == 34 || loc == 39 || loc == 47)
        {
            // Safe spot: no piece on loc can be captured
        }
        else
        {
            int killpiece = -1;
            // Meeting a piece of x's own colour on loc ends the method at once, even if opposing
            // pieces were counted earlier in the loop.
            for (int i = 0; i < origin.Count; i++)
            {
                //Return are to ensure if there's the same piece there in the first place
                if (location[i] == loc && i != x)
                {
                    if (x < 4 && i < 4)
                    {
                        return;//If same pieces at destination
                    }
                    else if (x > 3 && i > 3)
                    {
                        return;//If same pieces at destination
                    }
                    // if yellow killing green at bye
                    else if (x < 4 && i > 3 && loc == 25)
                    {
                        // Green pieces at home hold 25, which is also the index of a real loop
                        // tile. Without this return, a yellow piece landing on path[25] would
                        // capture green pieces sitting at home.
                        return;//if pieces are at bye but two different teams
                    }
                    samepiece++;
                    killpiece = i;
                }
            }
            // Two or more opposing pieces on the tile are left alone.
            if (samepiece == 1 && killpiece != -1)
            {
                //This is to set the pieces correctly inside our arraylist location
                if (killpiece < 4)
                {
                    location[killpiece] = -1;
                }
                else if (killpiece > 3 && killpiece < 8)
                {
                    location[killpiece] = 25;
                }
                // location[killpiece] is reset first so the size recalculation inside
                // SendToDestination no longer counts the captured piece on this tile.
                SendToDestination(x);
                // The captured piece goes back onto its origin, so its athome check is true again.
                TowardsHome(killpiece);

            }
        }
    }
    /// <summary>
    /// Moves piece x straight to its colour's destination: 57 at tile (7, 8) for yellow, 63 at (7,
    /// 6) for green. Increasesize runs first with the old location so a lone piece left behind is
    /// restored. Decreasesize and then Increasesize run at the destination to lay out any pieces
    /// already there.
    /// </summary>
    private void SendToDestination(int x)
    {
        Increasesize(location[x], x);
        if (x < 4 && x > -1)
        {
            location[x] = 57;
            // Placed directly, with no animation.
            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetTileCenter(7, 8), Quaternion.Euler(90, 0, 0));
        }
        else if (x > 3 && x < 8)
        {
            location[x] = 63;
            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetTileCenter(7, 6), Quaternion.Euler(90, 0, 0));
        }
        Decreasesize(location[x], x);
        Increasesize(location[x], x);
    }
    /// <summary>
    /// Places piece x (0 to 7) on its stored origin. location is not changed here, so callers set
    /// -1 or 25 themselves.
    /// </summary>
    public void TowardsHome(int x)
    {
        // if hitted go to origin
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
    }
    /// <summary>
    /// Starts the Move coroutine for x only while yellow has the turn; x is passed on as given.
    /// </summary>
    public void Moveyellow(int x)
    {
        if (isYellowTurn)
        {
            StartCoroutine(Move(x));
        }
    }
    /// <summary>
    /// Green counterpart, reached through the Green...Move methods.
    /// </summary>
    private void Movegreen(int x)
    {
        if (!isYellowTurn)
        {
            StartCoroutine(Move(x));
        }
    }
    /// <summary>
    /// Runs every frame in this order: Escape handling, disabling finished pieces, then cursor
    /// tracking.
    /// </summary>
    void Update()
    {
        QuiteControl();
        PiecesFreeze();
        TryTrackSelection();
    }

    /// <summary>
    /// Finished pieces (yellow at 57, green at 63) have their colliders turned off every frame,
    /// which undoes ActiveYellow and ActiveGreen turning them back on after a move.
    /// </summary>
    private void PiecesFreeze()
    {
        for (int i = 0; i < 8; i++)
        {
            if (i < 4)
            {
                if (location[i] == 57)
                {
                    Pieces[i].GetComponent<BoxCollider>().enabled = false;
                }
            }
            else if (i > 3 && i < 8)
            {
                if (location[i] == 63)
                {
                    Pieces[i].GetComponent<BoxCollider>().enabled = false;
                }
            }
        }
    }
    /// <summary>
    /// An ArgumentOutOfRangeException from the selection code is logged and not rethrown, so Update
    /// keeps running.
    /// </summary>
    private void TryTrackSelection()
    {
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
    /// Each Escape press flips EscapeFlag. When set, the overlay shows and the dise collider is
    /// disabled; the next press reverses both.
    /// </summary>
    private void QuiteControl()
    {
        if (Input.GetKeyDown("escape"))

        {
            EscapeFlag = !EscapeFlag;
            if (EscapeFlag)
            {
                ShuffleDice2Player.dise.GetComponent<BoxCollider>().enabled = false;
                quite.gameObject.SetActive(true);
            }
            else
            {
                ShuffleDice2Player.dise.GetComponent<BoxCollider>().enabled = true;
                quite.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// On frames without a fresh left-button press, updates the hovered cell and draws the debug
    /// grid.
    /// </summary>
    private void TrackSelection()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            //record raycast hit
            if (Physics.Raycast(ray, out RaycastHit hit))
            {
            }
        }
        else
        {
            UpdateSelection();
            DrawLudoBoard();
        }
    }
    /// <summary>
    /// Plays yellow piece 0. From home it needs a 5 on a selected die (d1 or d2), and mainvalue
    /// drops by 5 first. So mainvalue 5 becomes 0 and Move takes one step from -1 onto path[0],
    /// while mainvalue 8 becomes 3 and it takes four steps to index 3. On the board it moves only
    /// when mainvalue fits its distance and it has not finished.
    /// </summary>
    public void Yellow1Move()
    {
        if (Yellow1athome())
        {
            if ((ShuffleDice2Player.value == 5 && ShuffleDice2Player.d1) || (ShuffleDice2Player.value2 == 5 && ShuffleDice2Player.d2))
            {
                ShuffleDice2Player.mainvalue -= 5;
                Moveyellow(0);
                return;
            }
        }
        if (!Yellow1athome() && !ManualValidMoveYellow(location[0], 0) && !Yellow1atdest())
        {
            Moveyellow(0);
        }
        else if (Yellow2athome() || Yellow2atdest() || ManualValidMoveYellow(location[1], 1))
        {
            if (Yellow3athome() || Yellow3atdest() || ManualValidMoveYellow(location[2], 2))
            {
                if (!Yellow4athome() && !Yellow4atdest() && !ManualValidMoveYellow(location[3], 3))
                {
                    // No Action
                }
            }
        }
    }

    /// <summary>
    /// Same rules as Yellow1Move, applied to yellow piece 1.
    /// </summary>
    public void Yellow2Move()
    {
        if (Yellow2athome())
        {
            if ((ShuffleDice2Player.value == 5 && ShuffleDice2Player.d1) || (ShuffleDice2Player.value2 == 5 && ShuffleDice2Player.d2))
            {
                ShuffleDice2Player.mainvalue -= 5;
                Moveyellow(1);
                return;
            }
        }
        if (!Yellow2athome() && !ManualValidMoveYellow(location[1], 1) && !Yellow2atdest())
        {
            Moveyellow(1);
        }
        else if (Yellow1athome() || Yellow1atdest() || ManualValidMoveYellow(location[0], 0))
        {
            if (Yellow3athome() || Yellow3atdest() || ManualValidMoveYellow(location[2], 2))
            {
                if (!Yellow4athome() && !Yellow4atdest() && !ManualValidMoveYellow(location[3], 3))
                {
                    // No Action
                }
            }
        }
    }

    /// <summary>
    /// Same rules as Yellow1Move, applied to yellow piece 2.
    /// </summary>
    public void Yellow3Move()
    {
        if (Yellow3athome())
        {
            if ((ShuffleDice2Player.value == 5 && ShuffleDice2Player.d1) || (ShuffleDice2Player.value2 == 5 && ShuffleDice2Player.d2))
            {
                ShuffleDice2Player.mainvalue -= 5;
                Moveyellow(2);
                return;
            }
        }
        if (!Yellow3athome() && !ManualValidMoveYellow(location[2], 2) && !Yellow3atdest())
        {
            Moveyellow(2);
        }
        else if (Yellow2athome() || Yellow2atdest() || ManualValidMoveYellow(location[1], 1))
        {
            if (Yellow1athome() || Yellow1atdest() || ManualValidMoveYellow(location[0], 0))
            {
                if (!Yellow4athome() && !Yellow4atdest() && !ManualValidMoveYellow(location[3], 3))
                {
                    // No Action
                }
            }
        }
    }

    /// <summary>
    /// Same rules as Yellow1Move, applied to yellow piece 3.
    /// </summary>
    public void Yellow4Move()
    {
        if (Yellow4athome())
        {
            if ((ShuffleDice2Player.value == 5 && ShuffleDice2Player.d1) || (ShuffleDice2Player.value2 == 5 && ShuffleDice2Player.d2))
            {
                ShuffleDice2Player.mainvalue -= 5;
                Moveyellow(3);
                return;
            }
        }

        if (!Yellow4athome() && !ManualValidMoveYellow(location[3], 3) && !Yellow4atdest())
        {
            Moveyellow(3);
        }
        else if (Yellow2athome() || Yellow2atdest() || ManualValidMoveYellow(location[1], 1))
        {
            if (Yellow1athome() || Yellow1atdest() || ManualValidMoveYellow(location[0], 0))
            {
                if (!Yellow3athome() && !Yellow3atdest() && !ManualValidMoveYellow(location[2], 2))
                {
                    // No Action
                }
            }
        }
    }


    /// <summary>
    /// Same rules for green piece 4, which leaves from location 25, so a 5 reduced to mainvalue 0
    /// steps it onto path[26].
    /// </summary>
    public void Green1Move()
    {
        if (Green1athome())
        {
            if ((ShuffleDice2Player.value == 5 && ShuffleDice2Player.d1) || (ShuffleDice2Player.value2 == 5 && ShuffleDice2Player.d2))
            {
                ShuffleDice2Player.mainvalue -= 5;
                Movegreen(4);
                return;
            }
        }
        if (!Green1athome() && !Green1atdest() && !ManualValidMoveGreen(location[4], 4))
        {
            Movegreen(4);
        }
        else if (Green2athome() || Green2atdest() || ManualValidMoveGreen(location[5], 5))
        {
            if (Green3athome() || Green3atdest() || ManualValidMoveGreen(location[6], 6))
            {
                if (!Green4athome() && !Green4atdest() && !ManualValidMoveGreen(location[7], 7))
                {
                    // No Action
                }
            }
        }
    }

    /// <summary>
    /// Same rules as Green1Move, applied to green piece 5.
    /// </summary>
    public void Green2Move()
    {
        if (Green2athome())
        {
            if ((ShuffleDice2Player.value == 5 && ShuffleDice2Player.d1) || (ShuffleDice2Player.value2 == 5 && ShuffleDice2Player.d2))
            {
                ShuffleDice2Player.mainvalue -= 5;
                Movegreen(5);
                return;
            }
        }

        if (!Green2athome() && !Green2atdest() && !ManualValidMoveGreen(location[5], 5))
        {
            Movegreen(5);
        }
        else if (Green1athome() || Green1atdest() || ManualValidMoveGreen(location[4], 4))
        {
            if (Green3athome() || Green3atdest() || ManualValidMoveGreen(location[6], 6))
            {
                if (!Green4athome() && !Green4atdest() && !ManualValidMoveGreen(location[7], 7))
                {
                    // No Action
                }
            }
        }
    }

    /// <summary>
    /// Same rules as Green1Move, applied to green piece 6.
    /// </summary>
    public void Green3Move()
    {
        if (Green3athome())
        {
            if ((ShuffleDice2Player.value == 5 && ShuffleDice2Player.d1) || (ShuffleDice2Player.value2 == 5 && ShuffleDice2Player.d2))
            {
                ShuffleDice2Player.mainvalue -= 5;
                Movegreen(6);
                return;
            }
        }

        if (!Green3athome() && !Green3atdest() && !ManualValidMoveGreen(location[6], 6))
        {
            Movegreen(6);
        }
        else if (Green1athome() || Green1atdest() || ManualValidMoveGreen(location[4], 4))
        {
            if (Green2athome() || Green2atdest() || ManualValidMoveGreen(location[5], 5))
            {
                if (!Green4athome() && !Green4atdest() && !ManualValidMoveGreen(location[7], 7))
                {
                    // No Action
                }
            }
        }
    }

    /// <summary>
    /// Same rules as Green1Move, applied to green piece 7.
    /// </summary>
    public void Green4Move()
    {
        if (Green4athome())
        {
            if ((ShuffleDice2Player.value == 5 && ShuffleDice2Player.d1) || (ShuffleDice2Player.value2 == 5 && ShuffleDice2Player.d2))
            {
                ShuffleDice2Player.mainvalue -= 5;
                Movegreen(7);
                return;
            }
        }

        if (!Green4athome() && !Green4atdest() && !ManualValidMoveGreen(location[7], 7))
        {
            Movegreen(7);
        }
        else if (Green1athome() || Green1atdest() || ManualValidMoveGreen(location[4], 4))
        {
            if (Green2athome() || Green2atdest() || ManualValidMoveGreen(location[5], 5))
            {
                if (!Green3athome() && !Green3atdest() && !ManualValidMoveGreen(location[6], 6))
                {
                    // No Action
                }
            }
        }
    }
    /// <summary>
    /// Lays out pieces sharing piece x's tile. For each other piece i on loc, it shrinks both x and
    /// i to half size. Each is then moved to its own offset around path[location[x]], chosen by
    /// piece number through the TilePosition methods, so they do not cover each other.
    /// </summary>
    private void Decreasesize(int loc, int x)
    {
        for (int i = 0; i < origin.Count; i++)
        {
            if (location[i] == loc && i != x)
            {
                // Pieces of the same colour at home share a home value (-1 for yellow, 25 for
                // green) without sharing a tile, so they are skipped. At loc 25 this also keeps a
                // yellow piece on path[25] from being shrunk beside green pieces at home.
                if (loc == -1 && i < 4 || loc == 25 && i > 3 && i < 8)
                {
                    continue;
                }
                Pieces[x].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

                if (x == 0)
                {
                    Pieces[x].transform.SetPositionAndRotation(tilePosition.GetYellow1Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                else
                if (x == 1)
                {
                    Pieces[x].transform.SetPositionAndRotation(tilePosition.GetYellow2Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                else
                if (x == 2)
                {
                    Pieces[x].transform.SetPositionAndRotation(tilePosition.GetYellow3Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                else
                if (x == 3)
                {
                    Pieces[x].transform.SetPositionAndRotation(tilePosition.GetYellow4Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                Pieces[i].transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

                if (i == 0)
                {
                    Pieces[i].transform.SetPositionAndRotation(tilePosition.GetYellow1Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                else
                if (i == 1)
                {
                    Pieces[i].transform.SetPositionAndRotation(tilePosition.GetYellow2Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                else
                if (i == 2)
                {
                    Pieces[i].transform.SetPositionAndRotation(tilePosition.GetYellow3Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                else
                if (i == 3)
                {
                    Pieces[i].transform.SetPositionAndRotation(tilePosition.GetYellow4Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }

                if (x == 4)
                {
                    Pieces[x].transform.SetPositionAndRotation(tilePosition.GetGreen1Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                else
                if (x == 5)
                {
                    Pieces[x].transform.SetPositionAndRotation(tilePosition.GetGreen2Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                else
                if (x == 6)
                {
                    Pieces[x].transform.SetPositionAndRotation(tilePosition.GetGreen3Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                else
                if (x == 7)
                {
                    Pieces[x].transform.SetPositionAndRotation(tilePosition.GetGreen4Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                if (i == 4)
                {
                    Pieces[i].transform.SetPositionAndRotation(tilePosition.GetGreen1Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                else
                if (i == 5)
                {
                    Pieces[i].transform.SetPositionAndRotation(tilePosition.GetGreen2Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                else
                if (i == 6)
                {
                    Pieces[i].transform.SetPositionAndRotation(tilePosition.GetGreen3Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
                else
                if (i == 7)
                {
                    Pieces[i].transform.SetPositionAndRotation(tilePosition.GetGreen4Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                }
            }
        }
    }

    /// <summary>
    /// If exactly one other piece is on loc, it goes back to scale 0.96 at the tile centre
    /// path[location[x]]. Move calls this before x steps away, so when two pieces share index 10,
    /// the one left behind is recentred at path[10]. loc -1 returns at once, and green pieces are
    /// not counted at 25.
    /// </summary>
    private void Increasesize(int loc, int x)
    {
        if (loc != -1)
        {
            int count = 0;
            int index = -1;
            for (int i = 0; i < origin.Count; i++)
            {
                if (location[i] == loc && i != x)
                {
                    // Counts yellow pieces on any loc but -1, and green pieces on any loc but 25,
                    // so pieces waiting at home are not mistaken for tile mates.
                    if (loc != 25 && i > 3 || (loc != -1 && i < 4))
                    {
                        count++;
                        index = i;
                    }
                }
            }
            // With two or more others still on the tile, they keep their half-size layout.
            if (count == 1)
            {
                if ((index != -1 && index < 4) || (index != 25 && index != -1 && index > 3))
                {
                    Pieces[index].transform.localScale = new Vector3(0.96f, 0.96f, 0.96f);
                    Pieces[index].transform.SetPositionAndRotation(path[location[x]], Quaternion.Euler(90, 0, 0));
                }
            }
        }
    }
    /// <summary>
    /// Yellow has won when all four of its pieces are at 57.
    /// </summary>
    public bool AllYellowatdest()
    {
        //If Yellow wins 
        if (location[0] == 57 && location[1] == 57 && location[2] == 57 && location[3] == 57)
        {
            return true;
        }
        return false;
    }
    public bool AllGreenatdest()
    {
        //If Green wins
        if (location[4] == 63 && location[5] == 63 && location[6] == 63 && location[7] == 63)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Piece 0 has finished when its location is 57; each atdest method tests its own piece against
    /// 57 for yellow or 63 for green.
    /// </summary>
    public bool Yellow1atdest()
    {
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
    /// <summary>
    /// Built on the position-based athome checks, not on the location values.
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
    /// <summary>
    /// At home is decided from the transform, not from location: x and z must match origin[0]
    /// within Mathf.Approximately, and y is ignored. A captured piece passes this test as soon as
    /// TowardsHome has placed it.
    /// </summary>
    public bool Yellow1athome()
    {
        if (Mathf.Approximately(Pieces[0].transform.position.x, origin[0].x))
        {
            if (Mathf.Approximately(Pieces[0].transform.position.z, origin[0].z))
            {
                return true;
            }
        }
        return false;
    }
    public bool Yellow2athome()
    {
        if (Mathf.Approximately(Pieces[1].transform.position.x, origin[1].x))
        {
            if (Mathf.Approximately(Pieces[1].transform.position.z, origin[1].z))
            {
                return true;
            }
        }
        return false;
    }
    public bool Yellow3athome()
    {
        if (Mathf.Approximately(Pieces[2].transform.position.x, origin[2].x))
        {
            if (Mathf.Approximately(Pieces[2].transform.position.z, origin[2].z))
            {
                return true;
            }
        }
        return false;
    }
    public bool Yellow4athome()
    {
        if (Mathf.Approximately(Pieces[3].transform.position.x, origin[3].x))
        {
            if (Mathf.Approximately(Pieces[3].transform.position.z, origin[3].z))
            {
                return true;
            }
        }
        return false;
    }
    public bool Green1athome()
    {
        if (Mathf.Approximately(Pieces[4].transform.position.x, origin[4].x))
        {
            if (Mathf.Approximately(Pieces[4].transform.position.z, origin[4].z))
            {
                return true;
            }
        }
        return false;
    }
    public bool Green2athome()
    {
        if (Mathf.Approximately(Pieces[5].transform.position.x, origin[5].x))
        {
            if (Mathf.Approximately(Pieces[5].transform.position.z, origin[5].z))
            {
                return true;
            }
        }
        return false;
    }
    public bool Green3athome()
    {
        if (Mathf.Approximately(Pieces[6].transform.position.x, origin[6].x))
        {
            if (Mathf.Approximately(Pieces[6].transform.position.z, origin[6].z))
            {
                return true;
            }
        }
        return false;
    }
    public bool Green4athome()
    {

        if (Mathf.Approximately(Pieces[7].transform.position.x, origin[7].x))
        {
            if (Mathf.Approximately(Pieces[7].transform.position.z, origin[7].z))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Camera.main is the camera tagged MainCamera; without one, this logs and keeps the previous
    /// selection.
    /// </summary>
    private void UpdateSelection()
    {
        if (!Camera.main)
        {
            Debug.Log("Camera Not Found");
            return;
        }

        RaycastHit raycastHit;
        // Only the LudoPlane layer within 100 units is tested, so objects on other layers do not
        // block the cell lookup.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit, 100.0f, LayerMask.GetMask("LudoPlane")))
        {
            // The int cast truncates, so a hit at x 3.7, z 5.2 selects cell (3, 5).
            selectionX = (int)raycastHit.point.x;
            selectionY = (int)raycastHit.point.z;
        }
        else
        {
            selectionX = -1;
            selectionY = -1;
        }
    }
    /// <summary>
    /// Draws a 15 by 15 grid from the world origin with Debug.DrawLine, which shows in the Scene
    /// view, plus an X over the selected cell.
    /// </summary>
    private void DrawLudoBoard()
    {
        Vector3 widthLine = Vector3.right * 15 * boxsize;
        Vector3 heightLine = Vector3.forward * 15 * boxsize;
        for (int i = 0; i <= 15; i++)
        {
            start = Vector3.forward * i * boxsize;
            Debug.DrawLine(start, start + widthLine);
            // Vertical lines are drawn inside the horizontal loop, so each of the 16 is drawn 16
            // times per frame.
            for (int j = 0; j <= 15; j++)
            {
                start = Vector3.right * j * boxsize;
                Debug.DrawLine(start, start + heightLine);
            }
        }

        // Example: selection (3, 5) draws diagonals from (3, 0, 5) to (4, 0, 6) and from (3, 0, 6)
        // to (4, 0, 5).
        if (selectionX >= 0 && selectionY >= 0)
        {
            Debug.DrawLine(Vector3.forward * selectionY + Vector3.right * selectionX, Vector3.forward * (selectionY + 1) + Vector3.right * (selectionX + 1));
            Debug.DrawLine((Vector3.forward * (selectionY + 1)) + Vector3.right * selectionX, Vector3.forward * selectionY + Vector3.right * (selectionX + 1));
        }
    }
}
