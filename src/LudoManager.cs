/*
 * Runs a board game for four colours of four pieces each, with dice state read from and written to
 * ShuffleDice's static fields. Start builds a 76-entry list of world positions, and every piece is
 * tracked by an index into that list, so the per-colour index arithmetic below depends on that
 * order. Static flags hold whose turn it is and which colours are still playing, and the same
 * flags decide whose piece colliders are switched on. A move enters through Play, CPU or one of
 * the sixteen Colour#Move methods, which check the dice and start the Move coroutine. Move steps
 * the piece one tile at a time, resolves shared tiles and captures, marks dice as used, and then
 * either ends the turn through Aftermove or leaves the decision to CheckAutomove. Piece slots 0–3
 * are yellow, 4–7 green, 8–11 red and 12–15 blue, and Start must run before anything reads path,
 * origin or location.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
 
public class LudoManager : MonoBehaviour
{
   
    static public List<Sprite> PiecesSprite = new List<Sprite>();

    /// <summary>
    /// Turn flags. Changeturn sets the next colour's flag before it clears the current one, so
    /// starting from one true flag it leaves at most one true. Yellow opens the game, and OnDestroy
    /// restores that opening state.
    /// </summary>
    static public bool isRedTurn = false;
    static public bool isYellowTurn = true;
    static public bool isGreenTurn = false;
    static public bool isBlueTurn = false;

    /// <summary>
    /// Counts colours whose four pieces have all reached their goal index. Gameover increments it
    /// once per colour and shows the popup when it reaches 3. It is an instance field, so a new
    /// board starts from 0 while the static flags are reset separately.
    /// </summary>
    private int finishedColours=0;
    private const float TILE_SIZE = 1.0f;
    private const float TILE_OFFSET = 0.5f;
    
    /// <summary>
    /// Scratch vector that DrawLudoBoard reuses as the start point of each grid line.
    /// </summary>
    private Vector3 start;
    /// <summary>
    /// World positions indexed by location values: 0–51 form the shared loop, 52–57 the yellow
    /// column, 58–63 green, 64–69 red and 70–75 blue. The last index of each column (57, 63, 69,
    /// 75) is that colour's goal.
    /// </summary>
    public List<Vector3> path;
    /// <summary>
    /// Each piece's starting world position, captured in Start. The athome checks compare a piece's
    /// x and z against this entry, so being at home depends on where the piece stands, not on its
    /// location value.
    /// </summary>
    public List<Vector3> origin;
    /// <summary>
    /// Per-piece index into path. Home values are -1 for yellow, 25 for green, 12 for red and 38
    /// for blue, each one below the colour's first loop tile, so a single step lands on 0, 26, 13
    /// or 39. The green, red and blue home values are also real loop indices, which Anypieceishere,
    /// Increasesize and Decreasesize have to exclude.
    /// </summary>
    public List<int> location;

    public GameObject gameover;
    /// <summary>
    /// Overlay image that Update shows and hides with the escape key. Start finds it by object name
    /// and hides it.
    /// </summary>
    static public Image quite;
    /// <summary>
    /// Toggled by each escape press. While it is true, the dice object's collider is off and the
    /// overlay is shown.
    /// </summary>
    static public bool EscapeFlag = false;

    /// <summary>
    /// A colour becomes inactive once all four of its pieces are at the goal. ChangeOnGameOver
    /// skips inactive colours when passing the turn, and Gameover uses the flag so each colour is
    /// counted only once.
    /// </summary>
    public static bool isBlueActive = true;
    public static bool isYellowActive = true;
    public static bool isRedActive = true;
    public static bool isGreenActive = true;

    //Pieces
    public List<GameObject> Pieces = new List<GameObject>();

    //selected Tile
    private int selectionX = -1;
    /// <summary>
    /// Tile column and row under the mouse, or -1 for both when the ray misses the board plane.
    /// </summary>
    private int selectionY = -1;

    /// <summary>
    /// Candidate slots that CPU builds for the colour on turn. Entries are 0–3 relative to the
    /// colour, so for red, 0 means piece 8 and is dispatched to Red1Move.
    /// </summary>
    public List<int> valid = new List<int>();

    /// <summary>
    /// Turns board column/row pairs into the world positions used to fill path and
    /// SendToDestination. It also gives the offset spots Decreasesize uses when pieces share a
    /// tile.
    /// </summary>
    TilePosition tilePosition = new TilePosition();

    /// <summary>
    /// Static fields outlive this component, so they are put back to the opening state here.
    /// Without this, a reloaded board would continue with the previous turn and finished colours.
    /// </summary>
    private void OnDestroy()
    {
        isYellowTurn = true;
        isRedTurn = false;
        isGreenTurn = false;
        isBlueTurn = false;
        isYellowActive = true;
        isRedActive = true;
        isGreenActive = true;
        isBlueActive = true;
        EscapeFlag = false;
    }

 
    //Start
    private void Start()
    {

        //for reset
        isYellowActive = true;
        isRedActive = true;
        isGreenActive = true;
        isBlueActive = true;
        // GameObject.Find only returns active objects, so the object named Image must be active
        // when Start runs. It is hidden right after it is found.
        quite = GameObject.Find("Image").GetComponent<Image>();
        quite.gameObject.SetActive(false);

        //set name
        GameObject.FindGameObjectWithTag("P1Name").GetComponent<Text>().text = PlayerName.p1;
        GameObject.FindGameObjectWithTag("P2Name").GetComponent<Text>().text = PlayerName.p2;
        GameObject.FindGameObjectWithTag("P3Name").GetComponent<Text>().text = PlayerName.p3;
        GameObject.FindGameObjectWithTag("P4Name").GetComponent<Text>().text = PlayerName.p4;



        //for set portrait

        Screen.autorotateToPortrait = true;
        Screen.autorotateToPortraitUpsideDown = true;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        // The autorotate flags limit automatic rotation to the two portrait orientations. Only a
        // screen currently in LandscapeLeft is forced back to Portrait here.
        if(Screen.orientation == ScreenOrientation.LandscapeLeft)
        {
            Screen.orientation = ScreenOrientation.Portrait;
        }

        // Entries 0–51 trace the shared loop one tile at a time, starting at column 8, row 13.
        // Corners step diagonally, for example index 4 (8,9) to index 5 (9,8). Start only appends,
        // so every index used elsewhere assumes path starts empty; inserting or reordering a line
        // shifts all of them.
        path.Add(tilePosition.GetTileCenter(8, 13));
        path.Add(tilePosition.GetTileCenter(8, 12));
        path.Add(tilePosition.GetTileCenter(8, 11));
        path.Add(tilePosition.GetTileCenter(8, 10));
        path.Add(tilePosition.GetTileCenter(8, 9));
        path.Add(tilePosition.GetTileCenter(9, 8));
        path.Add(tilePosition.GetTileCenter(10, 8));
        path.Add(tilePosition.GetTileCenter(11, 8));
        path.Add(tilePosition.GetTileCenter(12, 8));
        path.Add(tilePosition.GetTileCenter(13, 8));
        path.Add(tilePosition.GetTileCenter(14, 8));
        path.Add(tilePosition.GetTileCenter(14, 7));
        path.Add(tilePosition.GetTileCenter(14, 6));
        path.Add(tilePosition.GetTileCenter(13, 6));
        path.Add(tilePosition.GetTileCenter(12, 6));
        path.Add(tilePosition.GetTileCenter(11, 6));
        path.Add(tilePosition.GetTileCenter(10, 6));
        path.Add(tilePosition.GetTileCenter(9, 6));
        path.Add(tilePosition.GetTileCenter(8, 5));
        path.Add(tilePosition.GetTileCenter(8, 4));
        path.Add(tilePosition.GetTileCenter(8, 3));
        path.Add(tilePosition.GetTileCenter(8, 2));
        path.Add(tilePosition.GetTileCenter(8, 1));
        path.Add(tilePosition.GetTileCenter(8, 0));
        path.Add(tilePosition.GetTileCenter(7, 0));
        path.Add(tilePosition.GetTileCenter(6, 0));
        path.Add(tilePosition.GetTileCenter(6, 1));
        path.Add(tilePosition.GetTileCenter(6, 2));
        path.Add(tilePosition.GetTileCenter(6, 3));
        path.Add(tilePosition.GetTileCenter(6, 4));
        path.Add(tilePosition.GetTileCenter(6, 5));
        path.Add(tilePosition.GetTileCenter(5, 6));
        path.Add(tilePosition.GetTileCenter(4, 6));
        path.Add(tilePosition.GetTileCenter(3, 6));
        path.Add(tilePosition.GetTileCenter(2, 6));
        path.Add(tilePosition.GetTileCenter(1, 6));
        path.Add(tilePosition.GetTileCenter(0, 6));
        path.Add(tilePosition.GetTileCenter(0, 7));
        path.Add(tilePosition.GetTileCenter(0, 8));
        path.Add(tilePosition.GetTileCenter(1, 8));
        path.Add(tilePosition.GetTileCenter(2, 8));
        path.Add(tilePosition.GetTileCenter(3, 8));
        path.Add(tilePosition.GetTileCenter(4, 8));
        path.Add(tilePosition.GetTileCenter(5, 8));
        path.Add(tilePosition.GetTileCenter(6, 9));
        path.Add(tilePosition.GetTileCenter(6, 10));
        path.Add(tilePosition.GetTileCenter(6, 11));
        path.Add(tilePosition.GetTileCenter(6, 12));
        path.Add(tilePosition.GetTileCenter(6, 13));
        path.Add(tilePosition.GetTileCenter(6, 14));
        path.Add(tilePosition.GetTileCenter(7, 14));
        // Index 51 closes the loop, and Move wraps a piece at 51 back to 0. The four six-tile
        // columns follow, starting at 52 with the yellow one, which Move enters from index 50
        // instead of 51. Its last tile, (7,8), is index 57, the yellow goal.
        path.Add(tilePosition.GetTileCenter(8, 14));
        //Yellow Destination
        path.Add(tilePosition.GetTileCenter(7, 13));
        path.Add(tilePosition.GetTileCenter(7, 12));
        path.Add(tilePosition.GetTileCenter(7, 11));
        path.Add(tilePosition.GetTileCenter(7, 10));
        path.Add(tilePosition.GetTileCenter(7, 9));
        path.Add(tilePosition.GetTileCenter(7, 8));
        //Green
        path.Add(tilePosition.GetTileCenter(7, 1));
        path.Add(tilePosition.GetTileCenter(7, 2));
        path.Add(tilePosition.GetTileCenter(7, 3));
        path.Add(tilePosition.GetTileCenter(7, 4));
        path.Add(tilePosition.GetTileCenter(7, 5));
        path.Add(tilePosition.GetTileCenter(7, 6));
        //Red
        path.Add(tilePosition.GetTileCenter(13, 7));
        path.Add(tilePosition.GetTileCenter(12, 7));
        path.Add(tilePosition.GetTileCenter(11, 7));
        path.Add(tilePosition.GetTileCenter(10, 7));
        path.Add(tilePosition.GetTileCenter(9, 7));
        path.Add(tilePosition.GetTileCenter(8, 7));
        //Blue
        path.Add(tilePosition.GetTileCenter(1, 7));
        path.Add(tilePosition.GetTileCenter(2, 7));
        path.Add(tilePosition.GetTileCenter(3, 7));
        path.Add(tilePosition.GetTileCenter(4, 7));
        path.Add(tilePosition.GetTileCenter(5, 7));
        path.Add(tilePosition.GetTileCenter(6, 7));


        // Needs Pieces to hold 16 objects in colour order (yellow, green, red, blue). Their scene
        // positions are read before any move, so origin[i] is where piece i starts.
        for (int x = 0; x < 16; x++)
        {
            origin.Add(Pieces[x].transform.position);
        }

        //Yellow
        for (int x = 0; x < 4; x++)
        {
            // Yellow home value. The first step adds one and lands on path[0].
            location.Add(-1);
        }

        //Green
        for (int x = 4; x < 8; x++)
        {
            // Green home value. The first step lands on 26, tile (6,1).
            location.Add(25);
        }

        //Red
        for (int x = 8; x < 12; x++)
        {
            // Red home value. The first step lands on 13, tile (13,6).
            location.Add(12);
        }

        //Blue
        for (int x = 12; x < 16; x++)
        {
            // Blue home value. The first step lands on 39, tile (1,8).
            location.Add(38);
        }

    }

  
    


    /// <summary>
    /// Chooses and plays a move for the colour on turn without player input. It rebuilds valid from
    /// the dice and the pieces' state, then moves one candidate: with a 5 showing and no board
    /// piece able to move, a random candidate (home pieces included) is played; in the other cases
    /// a move is made only when exactly one candidate exists. The four colour blocks are identical
    /// apart from the piece indices and move methods they use.
    /// </summary>
    public void CPU()
    {
        // mainvalue -1 means no die value is pending, so nothing is chosen.
        if(ShuffleDice.mainvalue != -1)
        {
            valid.Clear();
            if (isYellowTurn == true)
            {
                //start
                if (ShuffleDice.value == 5 || ShuffleDice.value2 == 5)
                {

                    // True when at least one yellow piece is on the board, not at its goal, and
                    // some die value is below its remaining distance, meaning it can still move.
                    // ValidMoveYellow returns true for a blocked piece, which is why each term is
                    // negated.
                    if ((!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0)) || (!Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1))
                        || (!Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2)) || (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3)))
                    {
                        valid.Clear();
                        // A piece qualifies only if mainvalue fits it and no yellow piece is on
                        // its home spot. If any yellow piece is at home, nothing is added and no
                        // move happens in this branch.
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

                        // Only a single candidate is played. With zero or several, CPU returns
                        // without moving.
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
                        // No board piece can move, so the 5 is the only usable value. With all
                        // four at home, any of them may come out.
                        if (AllYellowathome())
                        {

                            valid.Add(0);
                            valid.Add(1);
                            valid.Add(2);
                            valid.Add(3);


                        }
                        else if (Yellow1athome() || Yellow2athome() || Yellow3athome() || Yellow4athome())
                        {
                            // Home pieces are added first, then board pieces that fit mainvalue.
                            // The second group requires being off home, so the same slot is not
                            // added twice.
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
                        // rnd indexes into valid, and the entry it selects is a slot number, not a
                        // list position.
                        if (valid.Count > 0)
                        {
                            int rnd = ShuffleDice.Genrandom(0, valid.Count);
                            if (valid[rnd] == 0)
                            {
                                Yellow1Move();
                            }
                            else if (valid[rnd] == 1)
                            {
                                Yellow2Move();
                            }
                            else if (valid[rnd] == 2)
                            {
                                Yellow3Move();
                            }
                            else if (valid[rnd] == 3)
                            {
                                Yellow4Move();
                            }
                        }
                    }
                }
                //------------------
                else
                {
                    // Without a 5 no piece can leave home, so with all of them at home there is no
                    // candidate.
                    if (AllYellowathome())
                    {
                        valid.Clear();
                    }
                    else
                    {
                        if (!Yellow1athome() && !Yellow1atdest())
                        {
                            // A board piece qualifies if mainvalue fits it (the Manual test) or
                            // any single die fits it (the ValidMove test).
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

                    // As in the 5 case, a move is made automatically only for exactly one
                    // candidate.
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

            else if (isRedTurn == true)
            {
                if (ShuffleDice.value == 5 || ShuffleDice.value2 == 5)
                {

                    // Red repeats the yellow logic with pieces 8–11 and location[8..11]. valid
                    // still stores 0–3, mapped back to Red1Move..Red4Move.
                    if ((!Red1athome() && !Red1atdest() && !ValidMoveRed(location[8], 8))
                        || (!Red2athome() && !Red2atdest() && !ValidMoveRed(location[9], 9))
                        || (!Red3athome() && !Red3atdest() && !ValidMoveRed(location[10], 10))
                        || (!Red4athome() && !Red4atdest() && !ValidMoveRed(location[11], 11)))
                    {
                        valid.Clear();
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
                        // All four red pieces at home: each is a candidate for the 5.
                        if (AllRedathome())
                        {

                            valid.Add(0);
                            valid.Add(1);
                            valid.Add(2);
                            valid.Add(3);

                        }
                        else if (Red1athome() || Red2athome() || Red3athome() || Red4athome())
                        {
                            // Red pieces on their home spot first, then board pieces that fit
                            // mainvalue.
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
                        // Plays a random red candidate, as in the yellow branch.
                        if (valid.Count > 0)
                        {
                            int rnd = ShuffleDice.Genrandom(0, valid.Count);
                            if (valid[rnd] == 0)
                            {
                                Red1Move();
                            }
                            else if (valid[rnd] == 1)
                            {
                                Red2Move();
                            }
                            else if (valid[rnd] == 2)
                            {
                                Red3Move();
                            }
                            else if (valid[rnd] == 3)
                            {
                                Red4Move();
                            }
                        }

                    }
                }
                else
                {
                    if (AllRedathome())
                    {
                        valid.Clear();
                    }
                    else
                    {
                        if (!Red1athome() && !Red1atdest())
                        {
                            // A red board piece qualifies when mainvalue or any single die fits
                            // it.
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

            else if (isGreenTurn == true)
            {
                if (ShuffleDice.value == 5 || ShuffleDice.value2 == 5)
                {

                    // Green repeats the yellow logic with pieces 4–7 and location[4..7].
                    if ((!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4))
                        || (!Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5))
                        || (!Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6))
                        || (!Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7)))
                    {
                        valid.Clear();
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
                        // All four green pieces at home: each is a candidate for the 5.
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
                            int rnd = ShuffleDice.Genrandom(0, valid.Count);
                            if (valid[rnd] == 0)
                            {
                                Green1Move();
                            }
                            else if (valid[rnd] == 1)
                            {
                                Green2Move();
                            }
                            else if (valid[rnd] == 2)
                            {
                                Green3Move();
                            }
                            else if (valid[rnd] == 3)
                            {
                                Green4Move();
                            }
                        }

                    }
                }
                else
                {
                    if (AllGreenathome())
                    {
                        valid.Clear();
                    }
                    else
                    {
                        if (!Green1athome() && !Green1atdest())
                        {
                            // A green board piece qualifies when mainvalue or any single die fits
                            // it.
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

            else if (isBlueTurn == true)
            {
                if (ShuffleDice.value == 5 || ShuffleDice.value2 == 5)
                {

                    // Blue repeats the yellow logic with pieces 12–15 and location[12..15].
                    if ((!Blue1athome() && !Blue1atdest() && !ValidMoveBlue(location[12], 12)) || (!Blue2athome() &&
                       !Blue2atdest() && !ValidMoveBlue(location[13], 13))
                            || (!Blue3athome() && !Blue3atdest() && !ValidMoveBlue(location[14], 14)) || (!Blue4athome() && !Blue4atdest() && !ValidMoveBlue(location[15], 15)))
                    {
                        valid.Clear();
                        if (!Blue1athome() && !Blue1atdest() && !ManualValidMoveBlue(location[12], 12) && !Blue1athome() && !Blue2athome() && !Blue3athome() && !Blue4athome())
                        {
                            valid.Add(0);
                        }

                        if (!Blue2athome() && !Blue2atdest() && !ManualValidMoveBlue(location[13], 13) && !Blue1athome() && !Blue2athome() && !Blue3athome() && !Blue4athome())
                        {
                            valid.Add(1);
                        }
                        if (!Blue3athome() && !Blue3atdest() && !ManualValidMoveBlue(location[14], 14) && !Blue1athome() && !Blue2athome() && !Blue3athome() && !Blue4athome())
                        {
                            valid.Add(2);
                        }
                        if (!Blue4athome() && !Blue4atdest() && !ManualValidMoveBlue(location[15], 15) && !Blue1athome() && !Blue2athome() && !Blue3athome() && !Blue4athome())
                        {
                            valid.Add(3);
                        }

                        if (valid.Count == 1)
                        {
                            if (valid[0] == 0)
                            {
                                Blue1Move();
                            }
                            else if (valid[0] == 1)
                            {
                                Blue2Move();
                            }
                            else if (valid[0] == 2)
                            {
                                Blue3Move();
                            }
                            else if (valid[0] == 3)
                            {
                                Blue4Move();
                            }
                        }

                    }
                    else
                    {
                        // All four blue pieces at home: each is a candidate for the 5.
                        if (AllBlueathome())
                        {

                            valid.Add(0);
                            valid.Add(1);
                            valid.Add(2);
                            valid.Add(3);


                        }
                        else if (Blue1athome() || Blue2athome() || Blue3athome() || Blue4athome())
                        {
                            if (Blue1athome())
                            {
                                valid.Add(0);
                            }
                            if (Blue2athome())
                            {
                                valid.Add(1);
                            }
                            if (Blue3athome())
                            {
                                valid.Add(2);
                            }
                            if (Blue4athome())
                            {
                                valid.Add(3);
                            }

                            if (!Blue1athome() && !Blue1atdest() && !ManualValidMoveBlue(location[12], 12))
                            {
                                valid.Add(0);
                            }

                            if (!Blue2athome() && !Blue2atdest() && !ManualValidMoveBlue(location[13], 13))
                            {
                                valid.Add(1);
                            }

                            if (!Blue3athome() && !Blue3atdest() && !ManualValidMoveBlue(location[14], 14))
                            {
                                valid.Add(2);
                            }

                            if (!Blue4athome() && !Blue4atdest() && !ManualValidMoveBlue(location[15], 15))
                            {
                                valid.Add(3);
                            }

                        }
                        if (valid.Count > 0)
                        {
                            int rnd = ShuffleDice.Genrandom(0, valid.Count);
                            if (valid[rnd] == 0)
                            {
                                Blue1Move();
                            }
                            else if (valid[rnd] == 1)
                            {
                                Blue2Move();
                            }
                            else if (valid[rnd] == 2)
                            {
                                Blue3Move();
                            }
                            else if (valid[rnd] == 3)
                            {
                                Blue4Move();
                            }
                        }

                    }
                }
                else
                {
                    if (AllBlueathome())
                    {
                        valid.Clear();
                    }
                    else
                    {
                        if (!Blue1athome() && !Blue1atdest())
                        {
                            // A blue board piece qualifies when mainvalue or any single die fits
                            // it.
                            if (!ManualValidMoveBlue(location[12], 12) || !ValidMoveBlue(location[12], 12))
                            {
                                valid.Add(0);
                            }
                        }

                        if (!Blue2athome() && !Blue2atdest())
                        {
                            if (!ManualValidMoveBlue(location[13], 13) || !ValidMoveBlue(location[13], 13))
                            {
                                valid.Add(1);
                            }
                        }

                        if (!Blue3athome() && !Blue3atdest())
                        {
                            if (!ManualValidMoveBlue(location[14], 14) || !ValidMoveBlue(location[14], 14))
                            {
                                valid.Add(2);
                            }
                        }

                        if (!Blue4athome() && !Blue4atdest())
                        {
                            if (!ManualValidMoveBlue(location[15], 15) || !ValidMoveBlue(location[15], 15))
                            {
                                valid.Add(3);
                            }
                        }
                    }

                    if (valid.Count == 1)
                    {
                        if (valid[0] == 0)
                        {
                            Blue1Move();
                        }
                        else if (valid[0] == 1)
                        {
                            Blue2Move();
                        }
                        else if (valid[0] == 2)
                        {
                            Blue3Move();
                        }
                        else if (valid[0] == 3)
                        {
                            Blue4Move();
                        }
                    }
                }
            }
        }
        
        
    }

    

    /// <summary>
    /// Passes the turn in the order yellow, red, green, blue. ChangeOnGameOver reads the current
    /// flag to pick the next colour, so it must run before the current flag is cleared. Reversing
    /// those two lines would leave every flag false.
    /// </summary>
    static public void Changeturn()
    {
        Debug.Log("Change Called");
        if (isYellowTurn == true)
        {
            ChangeOnGameOver();
            isYellowTurn = false;
            Debug.Log("Red : "+ isRedTurn);
            
        }
        else if(isRedTurn == true)
        {
            ChangeOnGameOver();
            isRedTurn = false;
            Debug.Log("Green : " + isGreenTurn);
        }
        else if (isGreenTurn == true)
        {
            ChangeOnGameOver();
            isGreenTurn = false;
            Debug.Log("Blue : " + isBlueTurn);
        }
        else if (isBlueTurn == true)
        {
            ChangeOnGameOver();
            isBlueTurn = false;
            Debug.Log("Yellow : " + isYellowTurn);
        }
    }

    /// <summary>
    /// Sets the flag of the next active colour after the current one. Example: on yellow's turn
    /// with red finished, red is skipped and green gets the turn. If none of the other three
    /// colours is active, no flag is set, and Changeturn then leaves all four false.
    /// </summary>
    static void ChangeOnGameOver()
    {
        if (isBlueTurn == true)
        {
            if (isYellowActive)
            {
                isYellowTurn = true;
            }
            else if (isRedActive)
            {
                isRedTurn = true;
            }
            else if (isGreenActive)
            {
                isGreenTurn = true;
            }
        }
        else if (isYellowTurn == true)
        {
            if (isRedActive)
            {
                isRedTurn = true;
            }
            else if (isGreenActive)
            {
                isGreenTurn = true;
            }
            else if (isBlueActive)
            {
                isBlueTurn = true;
            }
        }
        else if (isRedTurn == true)
        {
            if (isGreenActive)
            {
                isGreenTurn = true;
            }
            else if (isBlueActive)
            {
                isBlueTurn = true;
            }
            else if (isYellowActive)
            {
                isYellowTurn = true;
            }
        }
        else if (isGreenTurn == true)
        {
            if (isBlueActive)
            {
                isBlueTurn = true;
            }
            else if (isYellowActive)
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
    /// Maps an absolute piece index to its move method, but only for the colour on turn. Any other
    /// index, including another colour's piece, is ignored.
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
        else if (isBlueTurn)
        {
            if (piece == 12)
            {
                Blue1Move();
            }
            else if (piece == 13)
            {
                Blue2Move();
            }
            else if (piece == 14)
            {
                Blue3Move();
            }
            else if (piece == 15)
            {
                Blue4Move();
            }
        }
    }

    /// <summary>
    /// Ends the turn through Aftermove when the colour on turn has no usable move. With a 5
    /// showing, that happens only if no piece is at home and no board piece fits any die. Without a
    /// 5, it happens if all pieces are at home or no board piece fits any die. Otherwise it returns
    /// and waits for a choice.
    /// </summary>
    public void CheckAutomove()
    {
        if (isYellowTurn == true)
        {
            if (ShuffleDice.value == 5 || ShuffleDice.value2 == 5)
            {
                // A piece at home can still use the 5, so the turn stays open.
                if (Yellow1athome() || Yellow2athome() || Yellow3athome() || Yellow4athome())
                {

                }
                else if (!((!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0)) || (!Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1))
                            || (!Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2)) || (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3))))
                {
                    // Every board piece is either at its goal or too far from it for every die
                    // value, so the roll is over.
                    Aftermove();
                }
            }
            else if (AllYellowathome())
            {
                // Nothing can leave home without a 5 and no piece is on the board.
                Aftermove();
            }
            else if (!((!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0)) || (!Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1))
                        || (!Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2)) || (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3))))
            {
                Aftermove();
            }

        }
        else if (isGreenTurn == true)
        {
            if (ShuffleDice.value == 5 || ShuffleDice.value2 == 5)
            {
                if (Green1athome() || Green2athome() || Green3athome() || Green4athome())
                {

                }
                else if (!((!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4)) || (!Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5))
                            || (!Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6)) || (!Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7))))
                {
                    Aftermove();
                }
            }
            else if (AllGreenathome())
            {
                Aftermove();
            }
            else if (!((!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4)) || (!Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5))
                        || (!Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6)) || (!Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7))))
            {
                Aftermove();
            }
        }
        else if (isRedTurn == true)
        {
            if (ShuffleDice.value == 5 || ShuffleDice.value2 == 5)
            {
                if (Red1athome() || Red2athome() || Red3athome() || Red4athome())
                {

                }
                else if (!((!Red1athome() && !Red1atdest() && !ValidMoveRed(location[8], 8)) || (!Red2athome() && !Red2atdest() && !ValidMoveRed(location[9], 9))
                            || (!Red3athome() && !Red3atdest() && !ValidMoveRed(location[10], 10)) || (!Red4athome() && !Red4atdest() && !ValidMoveRed(location[11], 11))))
                {
                    Aftermove();
                }
            }
            else if (AllRedathome())
            {
                Aftermove();
            }
            else if (!((!Red1athome() && !Red1atdest() && !ValidMoveRed(location[8], 8)) || (!Red2athome() && !Red2atdest() && !ValidMoveRed(location[9], 9))
                        || (!Red3athome() && !Red3atdest() && !ValidMoveRed(location[10], 10)) || (!Red4athome() && !Red4atdest() && !ValidMoveRed(location[11], 11))))
            {
                Aftermove();
            }
        }
        else if (isBlueTurn == true)
        {
            if (ShuffleDice.value == 5 || ShuffleDice.value2 == 5)
            {
                if (Blue1athome() || Blue2athome() || Blue3athome() || Blue4athome())
                {

                }
                else if (!((!Blue1athome() && !Blue1atdest() && !ValidMoveBlue(location[12], 12)) || (!Blue2athome() && !Blue2atdest() && !ValidMoveBlue(location[13], 13))
                            || (!Blue3athome() && !Blue3atdest() && !ValidMoveBlue(location[14], 14)) || (!Blue4athome() && !Blue4atdest() && !ValidMoveBlue(location[15], 15))))
                {
                    Aftermove();
                }
            }
            else if (AllBlueathome())
            {
                Aftermove();
            }
            else if (!((!Blue1athome() && !Blue1atdest() && !ValidMoveBlue(location[12], 12)) || (!Blue2athome() && !Blue2atdest() && !ValidMoveBlue(location[13], 13))
                        || (!Blue3athome() && !Blue3atdest() && !ValidMoveBlue(location[14], 14)) || (!Blue4athome() && !Blue4atdest() && !ValidMoveBlue(location[15], 15))))
            {
                Aftermove();
            }
        }
    }

    /// <summary>
    /// Switches off colliders on pieces 0–3 so they cannot be hit while Move animates. ActiveYellow
    /// turns them back on.
    /// </summary>
    void DeactiveYellow()
    {
        for (int x = 0; x < 4; x++)
        {
            Pieces[x].GetComponent<BoxCollider>().enabled = false;
        }
    }
    /// <summary>
    /// Re-enables all four yellow colliders, including pieces already at the goal. Update switches
    /// those off again on the next frame.
    /// </summary>
    public void ActiveYellow()
    {
        for (int x = 0; x < 4; x++)
        {
            Pieces[x].GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// Switches off colliders on pieces 4–7 during a green move.
    /// </summary>
    void DeactiveGreen()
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

    /// <summary>
    /// Switches off colliders on pieces 8–11 during a red move.
    /// </summary>
    void DeactiveRed()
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
    /// Switches off colliders on pieces 12–15 during a blue move.
    /// </summary>
    void DeactiveBlue()
    {
        for (int x = 12; x < 16; x++)
        {
            Pieces[x].GetComponent<BoxCollider>().enabled = false;
        }
    }
    public void ActiveBlue()
    {
        for (int x = 12; x < 16; x++)
        {
            Pieces[x].GetComponent<BoxCollider>().enabled = true;
        }
    }

    /// <summary>
    /// Closes the current roll. It re-enables the mover's colliders, sets the three dice values to
    /// -1, destroys both dice objects, passes the turn unless prevalue is 10, and places the shared
    /// dice object at the new current colour's spot with its renderer and collider on. Changeturn
    /// has to run before the repositioning, otherwise the dice would return to the colour that just
    /// played.
    /// </summary>
    public void Aftermove()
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
        else if (isBlueTurn)
        {
            ActiveBlue();
        }
        ShuffleDice.mainvalue = -1;
        ShuffleDice.value2 = -1;
        ShuffleDice.value = -1;
        Destroy(ShuffleDice.go);
        Destroy(ShuffleDice.go2);
        GameObject dise = ShuffleDice.dise;
        // When prevalue is 10 the same colour keeps the turn; the dice object is still reset
        // below.
        if(ShuffleDice.prevalue == 10)
        {
            
        }
        else
        {
            Changeturn();
        }
        if (isYellowTurn)
        {
            dise.transform.SetPositionAndRotation(DiseOriginPos.DiseYellow, Quaternion.Euler(90, 0, 0));
        }
        else if (isGreenTurn)
        {
            dise.transform.SetPositionAndRotation(DiseOriginPos.DiseGreen, Quaternion.Euler(90, 0, 0));
        }
        else if (isRedTurn)
        {
            dise.transform.SetPositionAndRotation(DiseOriginPos.DiseRed, Quaternion.Euler(90, 0, 0));
        }
        else if (isBlueTurn)
        {
            dise.transform.SetPositionAndRotation(DiseOriginPos.DiseBlue, Quaternion.Euler(90, 0, 0));
        }
        // Shows the dice object and makes it hittable again for the next roll.
        dise.GetComponent<Renderer>().enabled = true;
        dise.GetComponent<BoxCollider>().enabled = true;
        // Resets ShuffleDice's roll, usage and selection flags to false, in step with the values
        // cleared above.
        ShuffleDice.diceshuffled = false;
        ShuffleDice.go2isused = false;
        ShuffleDice.goisused = false;
        ShuffleDice.d2 = false;
        ShuffleDice.d1 = false;
    }

    /// <summary>
    /// Moves transform in a straight line from its position at the start to position over
    /// timeToMove seconds, one step per frame. On the last frame t can pass 1, but Vector3.Lerp
    /// clamps it, so the piece ends exactly on position. Example: at 60 fps with 0.2 s, t grows by
    /// about 0.083 per frame and the loop runs about 12 frames.
    /// </summary>
    public IEnumerator  MoveToPosition(Transform transform,Vector3 position,float timeToMove)
    {
        var currentPos = transform.position;
        var t = 0f;
        while(t < 1)
        {
            t += Time.deltaTime / timeToMove;
            transform.position = Vector3.Lerp(currentPos, position, t);
            yield return null;
        }
    }

    /// <summary>
    /// Plays the step sound once per tile while Audio.sound is set. It looks up the object named
    /// Audio Source on every call.
    /// </summary>
    void PlaySound()
    {
        if (Audio.sound)
        {
            GameObject.Find("Audio Source").GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Coroutine that moves piece x by mainvalue + 1 tiles. It locks input first, stops early for
    /// pieces in their column that no die fits, then steps the piece, redirecting it at the loop's
    /// wrap point and at its own column entry. On the last step it restores input, resolves
    /// captures and shared tiles, marks dice as used, and ends or continues the turn. Gameover is
    /// checked at the end.
    /// </summary>
    IEnumerator Move(int x)
    {
        if(isYellowTurn)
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
        else if(isBlueTurn)
        {
            DeactiveBlue();
        }
        // Both dice colliders stay off for the whole move and are switched back on at the last
        // step.
        ShuffleDice.go.GetComponent<BoxCollider>().enabled = false;
        ShuffleDice.go2.GetComponent<BoxCollider>().enabled = false;

        if (ShuffleDice.mainvalue != -1)
        {
            // A yellow piece already in its column (index 52 or more) that no die fits. If any
            // yellow piece still fits some die, the coroutine stops without moving; otherwise the
            // turn ends and Gameover runs.
            if (location[x] >= 52 && (x == 0 || x == 1 || x == 2 || x == 3) && ValidMoveYellow(location[x], x))
            {
                if (!ValidMoveYellow(location[0], 0) || !ValidMoveYellow(location[1], 1) || !ValidMoveYellow(location[2], 2) || !ValidMoveYellow(location[3], 3))
                {
                    yield break;
                }

                Aftermove();
                Gameover();
                yield break;
            }
            else if (location[x] >= 58 && (x == 4 || x == 5 || x == 6 || x == 7) && ValidMoveGreen(location[x], x))
            {
                // Green piece in its column at 58 or more that no die fits: stop if another green
                // piece can move, else end the turn.
                if (!ValidMoveGreen(location[4], 4) || !ValidMoveGreen(location[5], 5) || !ValidMoveGreen(location[6], 6) || !ValidMoveGreen(location[7], 7))
                {
                    yield break;
                }

                Aftermove();
                Gameover();
                yield break;
            }
            else if (location[x] >= 64 && (x == 8 || x == 9 || x == 10 || x == 11) && ValidMoveRed(location[x], x))
            {
                // Red piece in its column at 64 or more that no die fits: stop if another red
                // piece can move, else end the turn.
                if (!ValidMoveRed(location[8], 8) || !ValidMoveRed(location[9], 9) || !ValidMoveRed(location[10], 10) || !ValidMoveRed(location[11], 11))
                {
                    yield break;
                }

                Aftermove();
                Gameover();
                yield break;
            }
            else if (location[x] >= 74 && (x == 12 || x == 13 || x == 14 || x == 15) && ValidMoveBlue(location[x], x))
            {
                // Reached when a blue piece is at 74 or 75 (its last two column tiles) and no die
                // fits it; stop if another blue piece can move, else end the turn.
                if (!ValidMoveBlue(location[12], 12) || !ValidMoveBlue(location[13], 13) || !ValidMoveBlue(location[14], 14) || !ValidMoveBlue(location[15], 15))
                {
                    yield break;
                }

                Aftermove();
                Gameover();
                yield break;
            }



            // Runs mainvalue + 1 times, so mainvalue counts steps from zero: mainvalue 3 moves
            // four tiles. location[x] advances on each pass, and the landing is resolved on the
            // last pass.
            for (int i = 0; i <= ShuffleDice.mainvalue; i++)
            {
                // The piece is on its goal index, so no further step is taken.
                if ((location[x] == 57 && (x == 0 || x == 1 || x == 2 || x == 3)) || (location[x] == 63 && (x == 4 || x == 5 || x == 6 || x == 7)) || (location[x] == 69 && (x == 8 || x == 9 || x == 10 || x == 11)) || (location[x] == 75 && (x == 12 || x == 13 || x == 14 || x == 15)))
                {
                    //already at last move
                }
                else
                {
                    // Before the piece leaves its tile, Increasesize restores a single piece left
                    // behind there to full size at the tile centre. The mover is set back to full
                    // scale on the next line.
                    Increasesize(location[x], x);
                    Pieces[x].transform.localScale = new Vector3(0.96f, 0.96f, 0.96f);

                    // Order matters: 51 is checked before 50. A yellow piece at 50 is set to 51
                    // below and must not then be wrapped to -1, so it steps into 52, its first
                    // column tile. A piece of any other colour at 51 is set to -1 and steps onto
                    // 0, closing the loop.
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
                    // Green leaves the loop at 24: it is set to 57 so the step lands on 58. The
                    // same pattern sends red from 11 to 64 and blue from 37 to 70. Other colours
                    // pass these tiles normally.
                    if (location[x] == 24)
                    {
                        if (x == 4 || x == 5 || x == 6 || x == 7)
                        {
                            location[x] = 57;
                        }
                    }
                    if (location[x] == 11)
                    {
                        if (x == 8 || x == 9 || x == 10 || x == 11)
                        {
                            location[x] = 63;
                        }
                    }
                    if (location[x] == 37)
                    {
                        if (x == 12 || x == 13 || x == 14 || x == 15)
                        {
                            location[x] = 69;
                        }
                    }

                    PlaySound();
                    // The animation targets location + 1 before the index is advanced. The 0.2 s
                    // wait equals the animation time, so the next step starts from the tile just
                    // reached.
                    StartCoroutine(MoveToPosition(Pieces[x].transform, path[location[x] + 1], 0.2f));
                    location[x]++;
                    yield return new WaitForSeconds(0.2f);
                }
                // Last pass. It also runs when the piece was already at its goal and skipped
                // stepping.
                if (i == ShuffleDice.mainvalue)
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
                    else if (isBlueTurn)
                    {
                        ActiveBlue();
                    }
                    ShuffleDice.go.GetComponent<BoxCollider>().enabled = true;
                    ShuffleDice.go2.GetComponent<BoxCollider>().enabled = true;

                    // Anypieceishere may change location[x] (to the goal after a capture), so
                    // Decreasesize reads it afterwards. A captured piece has already been reset to
                    // its home value and is not grouped with the mover.
                    Anypieceishere(location[x], x);
                    Decreasesize(location[x], x);

                    // ShuffleDice.ChangeMainValue runs first, then the selected dice are marked
                    // used and a lone used die's value is cleared to -1.
                    ShuffleDice.ChangeMainValue();
                    ChangeValuesofisused();
                    yield return new WaitForSeconds(0.2f);

                    // Both dice used ends the turn. Otherwise CheckAutomove ends it only when no
                    // piece can use what remains.
                    if (ShuffleDice.goisused == true && ShuffleDice.go2isused == true)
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
        // Also reached when mainvalue was already -1, in which case no piece moved.
        Gameover();


    }

    /// <summary>
    /// Marks every colour whose four pieces are on their goal index as inactive and counts it once,
    /// using its active flag as the guard. At three finished colours it spawns the popup at the
    /// board centre (7.5, 0, 7.5 on the 15×15 grid), freezes all pieces and the dice, and calls
    /// AdsManager.Show.
    /// </summary>
    private void Gameover()
    {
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

        if (AllBlueatdest() && isBlueActive)
        {
            finishedColours++;
            isBlueActive = false;
        }

        if(finishedColours == 3)   //GameOver popup
        {
            Instantiate(gameover, new Vector3(7.5f, 0, 7.5f), Quaternion.Euler(90, 0, 0));
            freezAlll();
            AdsManager.Show();
        }
    }

    /// <summary>
    /// Switches off the colliders on all 16 pieces and on the dice object, so nothing on the board
    /// can be hit after the game ends.
    /// </summary>
    public void freezAlll()
    {
        DeactiveGreen();
        DeactiveYellow();
        DeactiveRed();
        DeactiveBlue();
        ShuffleDice.dise.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Consumes the die-selection flags d1 and d2 after a move. With both set, both dice are marked
    /// used. With only one set, that die is marked used and its value set to -1, which makes the 5
    /// checks and the ValidMove tests ignore it from then on. With neither set, nothing changes.
    /// </summary>
    void ChangeValuesofisused()
    {
        if(ShuffleDice.d1 && ShuffleDice.d2)
        {
            ShuffleDice.goisused = true;
            ShuffleDice.go2isused = true;
            ShuffleDice.d1 = ShuffleDice.d2 = false;
        }
        else if(ShuffleDice.d1 && !ShuffleDice.d2)
        {
            ShuffleDice.goisused = true;
            ShuffleDice.value = -1;
            ShuffleDice.d1 = false;
        }
        else if(ShuffleDice.d2 && !ShuffleDice.d1)
        {
            ShuffleDice.go2isused = true;
            ShuffleDice.value2 = -1;
            ShuffleDice.d2 = false;
        }
    }
    /// <summary>
    /// Returns true when yellow piece x cannot use any current die: it is at home (-1), or
    /// mainvalue, value and value2 are each -1 or not below its remaining distance to 57. A move of
    /// value v takes v + 1 steps, hence the strict less-than. Example: at 50 the remaining distance
    /// is 6, so mainvalue 5 gives six steps (50 to 52..57) and the result is false.
    /// </summary>
    bool ValidMoveYellow(int loc, int x)
    {
        if (loc == -1)
        {
            return true;
        }
        int remaining = 0;

        if (loc >= 0 && loc <= 50)
        {
            // On the loop the distance is 50 tiles to reach index 50 plus six column tiles, so 0
            // gives 56 and 50 gives 6.
            remaining = 56 - loc;

        }
        else
        {
            // In the column: 52 gives 5 (steps to 53..57), and the goal 57 gives 0, which no
            // non-negative value is below, so a piece at its goal counts as blocked.
            remaining = 57 - loc;
        }
        Debug.Log("YellowRemaining Location [" + loc + "]  :  " + remaining);

        if ((ShuffleDice.mainvalue < remaining && ShuffleDice.mainvalue != -1) || (ShuffleDice.value < remaining && ShuffleDice.value != -1) || ( ShuffleDice.value2 < remaining  && ShuffleDice.value2 != -1))
        {
            return false;
        }

        return true;

    }//check if the  matched turn can take the valid move

    /// <summary>
    /// Same distance rule as ValidMoveYellow, but only mainvalue is tested. The move methods use
    /// this check, so a piece moves only when the full mainvalue fits.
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

        if (ShuffleDice.mainvalue < remaining && ShuffleDice.mainvalue != -1)
        {
            return false;
        }

        return true;

    }//check if the dice manually selected can take the move valid


    /// <summary>
    /// Green version with goal 63. The home value 25 returns true.
    /// </summary>
    bool ValidMoveGreen(int loc, int x)
    {
        if (loc == 25)
        {
            return true;
        }
        int remaining = 0;

        if (loc >= 58)
        {
            // In the column: 58 gives 5, and 63 gives 0.
            remaining = 63 - loc;

        }
        else if (loc > -1 && loc < 25)
        {
            // Loop 0–24, reached after wrapping: 30 - loc, so 24 gives 6 (24 to 58..63).
            remaining = 63 - loc - 33;
        }
        else if (loc > 25 && loc < 52)
        {
            // Loop 26–51: 82 - loc, so 51 gives 31: one step to 0, 24 more to reach 24, then six
            // into the column.
            remaining = 63 - loc + 19;
        }

        Debug.Log("GreenRemaining Location [" + loc + "]  :  " + remaining);

        if ((ShuffleDice.mainvalue < remaining && ShuffleDice.mainvalue != -1) || (ShuffleDice.value < remaining && ShuffleDice.value != -1) || (ShuffleDice.value2 < remaining && ShuffleDice.value2 != -1))
        {
            return false;
        }

        return true;

    }//check if the  matched turn can take the valid move

    /// <summary>
    /// Green distance test against mainvalue only. The home value 25 returns true.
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

        if (ShuffleDice.mainvalue < remaining && ShuffleDice.mainvalue != -1)
        {
            return false;
        }

        return true;

    }//check if the dice manually selected can take the move valid


    /// <summary>
    /// Red version with goal 69, which returns true directly. The home value 12 matches none of the
    /// ranges and leaves remaining at 0, so every die is rejected and the result is also true.
    /// </summary>
    bool ValidMoveRed(int loc, int x)
    {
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
            // Loop 0–11, reached after wrapping: 17 - loc, so 11 gives 6 (11 to 64..69).
            remaining = 69 - loc - 52;
        }
        else if (loc > 12 && loc < 52)
        {
            // Loop 13–51: 69 - loc, so 13 gives 56: 38 tiles to reach 51, one to 0, 11 to reach
            // 11, then six into the column.
            remaining = 69 - loc;
        }
        Debug.Log("RedRemaining Location [" + loc + "]  :  " + remaining);

        if ((ShuffleDice.mainvalue < remaining && ShuffleDice.mainvalue != -1) || (ShuffleDice.value < remaining && ShuffleDice.value != -1) || (ShuffleDice.value2 < remaining && ShuffleDice.value2 != -1))
        {
            return false;
        }

        return true;

    }//check if the  matched turn can take the valid move

    /// <summary>
    /// Red distance test against mainvalue only. Here the home value 12 returns true directly, and
    /// the goal 69 gives remaining 0, which no non-negative mainvalue is below.
    /// </summary>
    bool ManualValidMoveRed(int loc, int x)
    {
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

        if (ShuffleDice.mainvalue < remaining && ShuffleDice.mainvalue != -1)
        {
            return false;
        }

        return true;

    }//check if the dice manually selected can take the move valid


    /// <summary>
    /// Blue version with goal 75. The home value 38 returns true.
    /// </summary>
    bool ValidMoveBlue(int loc, int x)
    {
        int remaining = 0;

        if (loc == 38)
        {
            return true;
        }
        if (loc >= 70)
        {
            remaining = 75 - loc;

        }
        else if (loc > -1 && loc < 38)
        {
            // Loop 0–37, reached after wrapping: 43 - loc, so 37 gives 6 (37 to 70..75).
            remaining = 75 - loc - 32;
        }
        else if (loc > 38 && loc < 52)
        {
            // Loop 39–51: 95 - loc, so 39 gives 56: 12 tiles to reach 51, one to 0, 37 to reach
            // 37, then six into the column.
            remaining = 75 - loc + 20;
        }
        Debug.Log("BlueRemaining Location [" + loc + "]  :  " + remaining);

        if ((ShuffleDice.mainvalue < remaining && ShuffleDice.mainvalue != -1) || (ShuffleDice.value < remaining && ShuffleDice.value != -1) || (ShuffleDice.value2 < remaining && ShuffleDice.value2 != -1))
        {
            return false;
        }

        return true;

    }//check if the  matched turn can take the valid move

    /// <summary>
    /// Blue distance test against mainvalue only. The home value 38 returns true.
    /// </summary>
    bool ManualValidMoveBlue(int loc, int x)
    {
        int remaining = 0;

        if (loc == 38)
        {
            return true;
        }
        if (loc >= 70)
        {
            remaining = 75 - loc;

        }
        else if (loc > -1 && loc < 38)
        {
            remaining = 75 - loc - 32;
        }
        else if (loc > 38 && loc < 52)
        {
            remaining = 75 - loc + 20;
        }
        Debug.Log("BlueRemaining Location [" + loc + "]  :  " + remaining);

        if (ShuffleDice.mainvalue < remaining && ShuffleDice.mainvalue != -1)
        {
            return false;
        }

        return true;

    }//check if the dice manually selected can take the move valid


    /// <summary>
    /// Resolves a landing of piece x on loop index loc. If exactly one piece of another colour is
    /// there, that piece goes back to its home value and origin position, and x is sent straight to
    /// its goal. Any same-colour piece on the tile, or any counted home-value match, ends the check
    /// with no capture.
    /// </summary>
    void Anypieceishere(int loc, int x)
    {
        int destroycnt = 0;
        int destroyat = -1;
        // Landing on 0, 8, 13, 21, 26, 34, 39 or 47 never captures. Of these, 0, 13, 26 and 39 are
        // the first loop tiles of yellow, red, green and blue.
        if (loc == 0 || loc == 8 || loc == 13 || loc == 21 || loc == 26 || loc == 34 || loc == 39 || loc == 47)
        {

        }
        else
        {
            for (int i = 0; i < origin.Count; i++)
            {
                if (location[i] == loc && i != x)
                {
                    // A same-colour piece on the tile returns with no capture. The branches after
                    // these four cover green, red and blue pieces sitting at home value 25, 12 or
                    // 38: those values are also loop indices, so a piece still at home would look
                    // like it shares the mover's tile, and these branches return instead of
                    // capturing it.
                    if (x < 4 && i < 4)
                    { return; }
                    else if (x > 3 && x < 8 && i > 3 && i < 8)
                    { return; }
                    else if (x > 7 && x < 12 && i > 7 && i < 12)
                    { return; }
                    else if (x > 11 && x < 16 && i > 11 && i < 16)
                    { return; }
                    else if (x < 4 && ((i > 3 && i < 8 && loc == 25) || (i > 7 && i < 12 && loc == 12) || (i > 11 && i < 16 && loc == 38)))
                    { return; }
                    else if (x > 3 && x < 8 && ((i > 7 && i < 12 && loc == 12) || (i > 11 && i < 16 && loc == 38)))
                    { return; }
                    else if (x > 7 && x < 12 && ((i > 3 && i < 8 && loc == 25) || (i > 11 && i < 16 && loc == 38)))
                    { return; }
                    else if (x > 11 && x < 16 && ((i > 3 && i < 8 && loc == 25) || (i > 7 && i < 12 && loc == 12)))
                    { return; }
                    else
                    {

                        destroycnt++;
                        destroyat = i;
                    }

                }


            }

            // A capture happens only when exactly one opponent shares the tile; two or more leave
            // every piece where it is.
            if (destroycnt == 1 && destroyat != -1)
            {
                if (destroyat < 4)
                {
                    location[destroyat] = -1;
                }
                else if (destroyat > 3 && destroyat < 8)
                {
                    location[destroyat] = 25;
                }
                else if (destroyat > 7 && destroyat < 12)
                {
                    location[destroyat] = 12;
                }
                else if (destroyat > 11 && destroyat < 16)
                {
                    location[destroyat] = 38;
                }
                // The capturing piece goes directly to its goal; then the captured piece is
                // snapped back to its start position.
                SendToDestination(x);

                TowardsHome(destroyat);

            }
        }

    }//to check any piece is at the same place

    /// <summary>
    /// Moves piece x to its colour's goal index and goal tile.
    /// </summary>
    void SendToDestination(int x)
    {
        // Restores a single piece left on the old tile before the mover jumps. The goal tiles set
        // below are the same tiles as path[57], path[63], path[69] and path[75].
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
        else if (x > 11 && x < 16)
        {
            location[x] = 75;
            Pieces[x].transform.SetPositionAndRotation(tilePosition.GetTileCenter(6, 7), Quaternion.Euler(90, 0, 0));
        }

        // Decreasesize shrinks x and any other piece already on the goal and spreads them to
        // offset spots. With exactly one other piece there, the next call then returns that piece
        // to full scale at the tile centre, while x keeps the scale and offset Decreasesize gave
        // it.
        Decreasesize(location[x], x);

        Increasesize(location[x], x);


    }//destroy the position

    /// <summary>
    /// Called for a tile a piece is about to leave. If exactly one other real occupant remains on
    /// loc, that piece is set back to full scale (0.96) and moved to the tile centre. Nothing is
    /// done for loc -1, yellow's home.
    /// </summary>
    void Increasesize(int loc, int x)
    {
        if (loc != -1)
        {
            int samepiececnt = 0;
            int samepieceat = -1;
            for (int i = 0; i < origin.Count; i++)
            {
                if (location[i] == loc && i != x)
                {
                    // Counts other pieces on loc but skips a green, red or blue piece whose
                    // location equals its own home value, since that piece is at home. Yellow's
                    // home value -1 was already excluded above.
                    if (((loc != 25) && i > 3 && i < 8) || ((loc != -1) && i < 4) || ((loc != 12) && i > 7 && i < 12) || ((loc != 38) && i > 11 && i < 16))
                    {
                        samepiececnt++;
                        samepieceat = i;
                    }
                }

            }
            if (samepiececnt == 1)
            {
                // Given how samepiececnt was counted, any single match passes this test.
                if ((samepieceat != -1 && samepieceat < 4) || (samepieceat != 25 && samepieceat != -1 && samepieceat > 3 && samepieceat < 8) || (loc != 12 && samepieceat != -1 && samepieceat > 7 && samepieceat < 12) || (loc != 38 && samepieceat != -1 && samepieceat > 11 && samepieceat < 16))
                {
                    Pieces[samepieceat].transform.localScale = new Vector3(0.96f, 0.96f, 0.96f);
                    // Positioned at path[location[x]], which equals loc when the caller passes
                    // location[x].
                    Pieces[samepieceat].transform.SetPositionAndRotation(path[location[x]], Quaternion.Euler(90, 0, 0));
                }

            }

        }
    }

    /// <summary>
    /// Called after a piece lands. For every other real occupant of loc, both that piece and x are
    /// shrunk to half scale and moved to offset spots around the tile centre, chosen by colour and
    /// slot, so pieces on the same tile stay visible. Only one x branch and one i branch in each
    /// colour group applies.
    /// </summary>
    void Decreasesize(int loc, int x)
    {
        for (int i = 0; i < origin.Count; i++)
        {
            if (location[i] == loc && i != x)
            {
                // A piece at its own home value is not on the board and is not grouped with the
                // mover.
                if (((loc == -1) && i < 4) || ((loc == 25) && i > 3 && i < 8) || ((loc == 12) && i > 7 && i < 12) || ((loc == 38) && i > 11 && i < 16))
                {
                    //home or destination
                }
                else
                {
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

                    // The other occupant gets the same treatment, placed relative to the mover's
                    // tile centre.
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

                    // Green, red and blue slots follow the same pattern with their own offset
                    // functions.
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
                    //Red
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

                    //Blue
                    if (x == 12)
                    {
                        Pieces[x].transform.SetPositionAndRotation(tilePosition.GetBlue1Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                    }
                    else if (x == 13)
                    {
                        Pieces[x].transform.SetPositionAndRotation(tilePosition.GetBlue2Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                    }
                    else if (x == 14)
                    {
                        Pieces[x].transform.SetPositionAndRotation(tilePosition.GetBlue3Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                    }
                    else if (x == 15)
                    {
                        Pieces[x].transform.SetPositionAndRotation(tilePosition.GetBlue4Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                    }

                    if (i == 12)
                    {
                        Pieces[i].transform.SetPositionAndRotation(tilePosition.GetBlue1Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                    }
                    else if (i == 13)
                    {
                        Pieces[i].transform.SetPositionAndRotation(tilePosition.GetBlue2Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                    }
                    else if (i == 14)
                    {
                        Pieces[i].transform.SetPositionAndRotation(tilePosition.GetBlue3Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                    }
                    else if (i == 15)
                    {
                        Pieces[i].transform.SetPositionAndRotation(tilePosition.GetBlue4Position(path[location[x]]), Quaternion.Euler(90, 0, 0));
                    }
                }

            }

        }
    }//handle if pieces are on the same block

    /// <summary>
    /// Snaps piece x back to its Start position. Its location must be reset separately, as
    /// Anypieceishere does just before calling this. Indices outside 0–15 do nothing.
    /// </summary>
    public void TowardsHome(int x)
    {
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

        else if (x == 12)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[12], Quaternion.Euler(90, 0, 0));
        }
        else if (x == 13)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[13], Quaternion.Euler(90, 0, 0));
        }
        else if (x == 14)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[14], Quaternion.Euler(90, 0, 0));
        }
        else if (x == 15)
        {
            Pieces[x].transform.SetPositionAndRotation(origin[15], Quaternion.Euler(90, 0, 0));
        }
    }

    /// <summary>
    /// Starts Move only during yellow's turn.
    /// </summary>
    public void Moveyellow(int x)
    {
        if (isYellowTurn == true)
        {
            StartCoroutine(Move(x));
        }
    }

    /// <summary>
    /// Starts Move whenever yellow is not on turn. The red move methods also use it for a regular
    /// move off the home spot.
    /// </summary>
    void Movegreen(int x)
    {
        if (isYellowTurn == false)
        {
            StartCoroutine(Move(x));
        }
    }

    /// <summary>
    /// Used only when a red piece enters from home, and requires red's turn.
    /// </summary>
    void Movered(int x)
    {
        if (isRedTurn == true)
        {
            StartCoroutine(Move(x));
        }
    }

    /// <summary>
    /// Starts Move only during blue's turn.
    /// </summary>
    void Moveblue(int x)
    {
        if (isBlueTurn == true)
        {
            StartCoroutine(Move(x));
        }
    }

    /// <summary>
    /// Runs each frame: toggles the escape overlay, keeps colliders off on pieces at their goal,
    /// and refreshes the hovered tile and debug grid.
    /// </summary>
    private void Update()
    {

        // Each escape press flips the overlay. While it is shown, the dice collider is off, so the
        // dice cannot be hit.
        if (Input.GetKeyDown("escape"))
        {
            EscapeFlag = !EscapeFlag;
            if (EscapeFlag)
            {
                ShuffleDice.dise.GetComponent<BoxCollider>().enabled = false;
                quite.gameObject.SetActive(true);
            }
            else
            {
                ShuffleDice.dise.GetComponent<BoxCollider>().enabled = true;
                quite.gameObject.SetActive(false);
            }
        }


        // Every frame, pieces on their goal index (57, 63, 69, 75) lose their collider. This
        // undoes the Active calls, which switch all four pieces of a colour back on.
        for(int x= 0; x < 16;x++)
        {
            if(x < 4)
            {
                if(location[x] == 57)
                {
                    Pieces[x].GetComponent<BoxCollider>().enabled = false;
                }
            } else if (x > 3 && x < 8)
            {
                if (location[x] == 63)
                {
                    Pieces[x].GetComponent<BoxCollider>().enabled = false;
                }
            }
            else if (x > 7 && x < 12)
            {
                if (location[x] == 69)
                {
                    Pieces[x].GetComponent<BoxCollider>().enabled = false;
                }
            }
            else if (x > 11 && x < 16)
            {
                if (location[x] == 75)
                {
                    Pieces[x].GetComponent<BoxCollider>().enabled = false;
                }
            }

        }
        // An ArgumentOutOfRangeException from TrackSelection is logged instead of stopping the
        // rest of Update.
        try
        {
            TrackSelection();
        }
        catch(ArgumentOutOfRangeException ex)
        {
            Debug.Log("Exception :" + ex);
        }

    }

    /// <summary>
    /// On frames without a fresh left-button press, recomputes the tile under the mouse and redraws
    /// the debug grid.
    /// </summary>
    private void TrackSelection()
    {
        if (!Input.GetMouseButtonDown(0))
        {
            UpdateSelection();
            DrawLudoBoard();
        }
    }

    /// <summary>
    /// With a selected 5 (value with d1, or value2 with d2, since &amp;&amp; binds tighter than ||)
    /// and piece 0 at home, 5 is subtracted from mainvalue and Move starts. With mainvalue 5 that
    /// leaves 0, so Move takes one step from -1 onto tile 0. Otherwise a board piece that is not at
    /// its goal and fits mainvalue moves the full mainvalue + 1 tiles.
    /// </summary>
    public void Yellow1Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Yellow1athome())
            {
                ShuffleDice.mainvalue -= 5;
                Moveyellow(0);
                return;
            }
        }

        if (!Yellow1athome() && !ManualValidMoveYellow(location[0], 0) && !Yellow1atdest())
        {
            Moveyellow(0);
        }
    }

    /// <summary>
    /// Same as Yellow1Move for piece 1.
    /// </summary>
    public void Yellow2Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Yellow2athome())
            {
                ShuffleDice.mainvalue -= 5;
                Moveyellow(1);
                return;
            }
        }

        if (!Yellow2athome() && !ManualValidMoveYellow(location[1], 1) && !Yellow2atdest())
        {
            Moveyellow(1);
        }
    }

    /// <summary>
    /// Same as Yellow1Move for piece 2.
    /// </summary>
    public void Yellow3Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Yellow3athome())
            {
                ShuffleDice.mainvalue -= 5;
                Moveyellow(2);
                return;
            }
        }

        if (!Yellow3athome() && !ManualValidMoveYellow(location[2], 2) && !Yellow3atdest())
        {
            Moveyellow(2);
        }
    }

    /// <summary>
    /// Same as Yellow1Move for piece 3.
    /// </summary>
    public void Yellow4Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Yellow4athome())
            {
                ShuffleDice.mainvalue -= 5;
                Moveyellow(3);
                return;
            }
        }

        if (!Yellow4athome() && !ManualValidMoveYellow(location[3], 3) && !Yellow4atdest())
        {
            Moveyellow(3);
        }
    }

    /// <summary>
    /// Green version for piece 4. Entry from home steps from 25 onto 26, and the regular move
    /// checks the goal before the distance.
    /// </summary>
    public void Green1Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Green1athome())
            {
                ShuffleDice.mainvalue -= 5;
                Movegreen(4);
                return;
            }
        }

        if (!Green1athome() && !Green1atdest() && !ManualValidMoveGreen(location[4], 4))
        {
            Movegreen(4);
        }
    }

    /// <summary>
    /// Green version for piece 5.
    /// </summary>
    public void Green2Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Green2athome())
            {
                ShuffleDice.mainvalue -= 5;
                Movegreen(5);
                return;
            }
        }

        if (!Green2athome() && !Green2atdest() && !ManualValidMoveGreen(location[5], 5))
        {
            Movegreen(5);
        }
    }

    /// <summary>
    /// Green version for piece 6.
    /// </summary>
    public void Green3Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Green3athome())
            {
                ShuffleDice.mainvalue -= 5;
                Movegreen(6);
                return;
            }
        }

        if (!Green3athome() && !Green3atdest() && !ManualValidMoveGreen(location[6], 6))
        {
            Movegreen(6);
        }
    }

    /// <summary>
    /// Green version for piece 7.
    /// </summary>
    public void Green4Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Green4athome())
            {
                ShuffleDice.mainvalue -= 5;
                Movegreen(7);
                return;
            }
        }

        if (!Green4athome() && !Green4atdest() && !ManualValidMoveGreen(location[7], 7))
        {
            Movegreen(7);
        }
    }

    /// <summary>
    /// Red version for piece 8. Entry from home goes through Movered and lands on 13, while the
    /// regular move is started through Movegreen.
    /// </summary>
    public void Red1Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Red1athome())
            {
                ShuffleDice.mainvalue -= 5;
                Movered(8);
                return;
            }
        }

        if (!Red1athome() && !Red1atdest() && !ManualValidMoveRed(location[8], 8))
        {
            Movegreen(8);
        }
    }

    /// <summary>
    /// Red version for piece 9, with the same split between Movered and Movegreen.
    /// </summary>
    public void Red2Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Red2athome())
            {
                ShuffleDice.mainvalue -= 5;
                Movered(9);
                return;
            }
        }

        if (!Red2athome() && !Red2atdest() && !ManualValidMoveRed(location[9], 9))
        {
            Movegreen(9);
        }
    }

    /// <summary>
    /// Red version for piece 10.
    /// </summary>
    public void Red3Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Red3athome())
            {
                ShuffleDice.mainvalue -= 5;
                Movered(10);
                return;
            }
        }

        if (!Red3athome() && !Red3atdest() && !ManualValidMoveRed(location[10], 10))
        {
            Movegreen(10);
        }
    }

    /// <summary>
    /// Red version for piece 11.
    /// </summary>
    public void Red4Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Red4athome())
            {
                ShuffleDice.mainvalue -= 5;
                Movered(11);
                return;
            }
        }

        if (!Red4athome() && !Red4atdest() && !ManualValidMoveRed(location[11], 11))
        {
            Movegreen(11);
        }
    }

    /// <summary>
    /// Blue version for piece 12. Entry from home steps from 38 onto 39.
    /// </summary>
    public void Blue1Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Blue1athome())
            {
                ShuffleDice.mainvalue -= 5;
                Moveblue(12);
                return;
            }
        }

        if (!Blue1athome() && !Blue1atdest() && !ManualValidMoveBlue(location[12], 12))
        {
            Moveblue(12);
        }
    }

    /// <summary>
    /// Blue version for piece 13.
    /// </summary>
    public void Blue2Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Blue2athome())
            {
                ShuffleDice.mainvalue -= 5;
                Moveblue(13);
                return;
            }
        }

        if (!Blue2athome() && !Blue2atdest() && !ManualValidMoveBlue(location[13], 13))
        {
            Moveblue(13);
        }
    }

    /// <summary>
    /// Blue version for piece 14.
    /// </summary>
    public void Blue3Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Blue3athome())
            {
                ShuffleDice.mainvalue -= 5;
                Moveblue(14);
                return;
            }
        }

        if (!Blue3athome() && !Blue3atdest() && !ManualValidMoveBlue(location[14], 14))
        {
            Moveblue(14);
        }
    }

    /// <summary>
    /// Blue version for piece 15.
    /// </summary>
    public void Blue4Move()
    {
        if (ShuffleDice.value == 5 && ShuffleDice.d1 || ShuffleDice.value2 == 5 && ShuffleDice.d2)
        {
            if (Blue4athome())
            {
                ShuffleDice.mainvalue -= 5;
                Moveblue(15);
                return;
            }
        }

        if (!Blue4athome() && !Blue4atdest() && !ManualValidMoveBlue(location[15], 15))
        {
            Moveblue(15);
        }
    }


//Functions to check destinations

    public bool AllYellowatdest()
    {
        // True only when all four yellow pieces are on index 57. Gameover uses this to retire the
        // colour.
        if (Yellow1atdest() && Yellow2atdest() && Yellow3atdest() && Yellow4atdest())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool AllGreenatdest()
    {
        // True only when pieces 4–7 are all on 63.
        if(Green1atdest() && Green2atdest() && Green3atdest() && Green4atdest())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool AllRedatdest()
    {
        // True only when pieces 8–11 are all on 69.
        if(Red1atdest() && Red2atdest() && Red3atdest() && Red4atdest())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool AllBlueatdest()
    {
        // True only when pieces 12–15 are all on 75.
        if(Blue1atdest() && Blue2atdest() && Blue3atdest() && Blue4atdest())
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public bool Yellow1atdest()
    {
        // Goal is judged by location alone, unlike home, which is judged by position.
        if (location[0] == 57)
        {
            return true;
        }
        else
            return false;
    }

    public bool Yellow2atdest()
    {
        if (location[1] == 57)
        {
            return true;
        }
        else
            return false;
    }

    public bool Yellow3atdest()
    {
        if (location[2] == 57)
        {
            return true;
        }
        else
            return false;
    }

    public bool Yellow4atdest()
    {
        if (location[3] == 57)
        {
            return true;
        }
        else
            return false;
    }

    public bool Green1atdest()
    {
        // Green goal index is 63.
        if (location[4] == 63)
        {
            return true;
        }
        else
            return false;
    }

    public bool Green2atdest()
    {
        if (location[5] == 63)
        {
            return true;
        }
        else
            return false;
    }

    public bool Green3atdest()
    {
        if (location[6] == 63)
        {
            return true;
        }
        else
            return false;
    }

    public bool Green4atdest()
    {
        if (location[7] == 63)
        {
            return true;
        }
        else
            return false;
    }

    public bool Red1atdest()
    {
        // Red goal index is 69.
        if (location[8] == 69)
        {
            return true;
        }
        else
            return false;
    }

    public bool Red2atdest()
    {
        if (location[9] == 69)
        {
            return true;
        }
        else
            return false;
    }

    public bool Red3atdest()
    {
        if (location[10] == 69)
        {
            return true;
        }
        else
            return false;
    }

    public bool Red4atdest()
    {
        if (location[11] == 69)
        {
            return true;
        }
        else
            return false;
    }

    public bool Blue1atdest()
    {
        // Blue goal index is 75.
        if (location[12] == 75)
        {
            return true;
        }
        else
            return false;
    }

    public bool Blue2atdest()
    {
        if (location[13] == 75)
        {
            return true;
        }
        else
            return false;
    }

    public bool Blue3atdest()
    {
        if (location[14] == 75)
        {
            return true;
        }
        else
            return false;
    }

    public bool Blue4atdest()
    {
        if (location[15] == 75)
        {
            return true;
        }
        else
            return false;
    }

//Functions to check Homes

    public bool AllYellowathome()
    {
        // True only when all four yellow pieces stand on their start spots.
        if (Yellow1athome() && Yellow2athome() && Yellow3athome() && Yellow4athome())
        {
            return true;
        }
        return false;
    }

    public bool AllGreenathome()
    {
        // True only when pieces 4–7 all stand on their start spots.
        if (Green1athome() && Green2athome() && Green3athome() && Green4athome())
        {
            return true;
        }
        return false;
    }

    public bool AllRedathome()
    {
        // True only when pieces 8–11 all stand on their start spots.
        if (Red1athome() && Red2athome() && Red3athome() && Red4athome())
        {
            return true;
        }
        return false;
    }

    public bool AllBlueathome()
    {
        // True only when pieces 12–15 all stand on their start spots.
        if (Blue1athome() && Blue2athome() && Blue3athome() && Blue4athome())
        {
            return true;
        }
        return false;
    }

    public bool Yellow1athome()
    {
        // Home is judged by world position, not location: piece 0's x and z must match origin[0]
        // within Mathf.Approximately, and y is ignored. A piece partway through an animation away
        // from its origin counts as out.
        if (Mathf.Approximately(Pieces[0].transform.position.x, origin[0].x) && Mathf.Approximately(Pieces[0].transform.position.z, origin[0].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Yellow2athome()
    {
        if (Mathf.Approximately(Pieces[1].transform.position.x, origin[1].x) && Mathf.Approximately(Pieces[1].transform.position.z, origin[1].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Yellow3athome()
    {
        if (Mathf.Approximately(Pieces[2].transform.position.x, origin[2].x) && Mathf.Approximately(Pieces[2].transform.position.z, origin[2].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Yellow4athome()
    {
        if (Mathf.Approximately(Pieces[3].transform.position.x, origin[3].x) && Mathf.Approximately(Pieces[3].transform.position.z, origin[3].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Green1athome()
    {
        // Same position test for piece 4.
        if (Mathf.Approximately(Pieces[4].transform.position.x, origin[4].x) && Mathf.Approximately(Pieces[4].transform.position.z, origin[4].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Green2athome()
    {
        if (Mathf.Approximately(Pieces[5].transform.position.x, origin[5].x) && Mathf.Approximately(Pieces[5].transform.position.z, origin[5].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Green3athome()
    {
        if (Mathf.Approximately(Pieces[6].transform.position.x, origin[6].x) && Mathf.Approximately(Pieces[6].transform.position.z, origin[6].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Green4athome()
    {
        if (Mathf.Approximately(Pieces[7].transform.position.x, origin[7].x) && Mathf.Approximately(Pieces[7].transform.position.z, origin[7].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Red1athome()
    {
        // Same position test for piece 8.
        if (Mathf.Approximately(Pieces[8].transform.position.x, origin[8].x) && Mathf.Approximately(Pieces[8].transform.position.z, origin[8].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Red2athome()
    {
        if (Mathf.Approximately(Pieces[9].transform.position.x, origin[9].x) && Mathf.Approximately(Pieces[9].transform.position.z, origin[9].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Red3athome()
    {
        if (Mathf.Approximately(Pieces[10].transform.position.x, origin[10].x) && Mathf.Approximately(Pieces[10].transform.position.z, origin[10].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Red4athome()
    {
        if (Mathf.Approximately(Pieces[11].transform.position.x, origin[11].x) && Mathf.Approximately(Pieces[11].transform.position.z, origin[11].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Blue1athome()
    {
        // Same position test for piece 12.
        if (Mathf.Approximately(Pieces[12].transform.position.x, origin[12].x) && Mathf.Approximately(Pieces[12].transform.position.z, origin[12].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Blue2athome()
    {
        if (Mathf.Approximately(Pieces[13].transform.position.x, origin[13].x) && Mathf.Approximately(Pieces[13].transform.position.z, origin[13].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Blue3athome()
    {
        if (Mathf.Approximately(Pieces[14].transform.position.x, origin[14].x) && Mathf.Approximately(Pieces[14].transform.position.z, origin[14].z))
        {
            return true;
        }
        else
            return false;
    }

    public bool Blue4athome()
    {
        if (Mathf.Approximately(Pieces[15].transform.position.x, origin[15].x) && Mathf.Approximately(Pieces[15].transform.position.z, origin[15].z))
        {
            return true;
        }
        else
            return false;
    }



    /// <summary>
    /// Finds the tile under the mouse, or -1 for both coordinates when there is no camera tagged
    /// MainCamera or the ray misses.
    /// </summary>
    private void UpdateSelection()
    {
        if (!Camera.main)
        {
            Debug.Log("Camera Not Found");
            return;
        }

        RaycastHit hit;
        // Only colliders on the LudoPlane layer within 100 units are considered, so pieces and
        // dice do not block the hit.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100.0f, LayerMask.GetMask("LudoPlane")))
        {
            // The int cast truncates toward zero. With one world unit per tile, a hit at (3.7, 0,
            // 12.2) selects column 3, row 12.
            selectionX = (int)hit.point.x;
            selectionY = (int)hit.point.z;
        }
        else
        {
            selectionX = -1;
            selectionY = -1;
        }

    }

    //Draw Board
    private void DrawLudoBoard()
    {
        // Draws the 15×15 grid with Debug.DrawLine, which shows in the Scene view (or the Game
        // view with gizmos on), then an X across the selected tile.
        Vector3 widthLine = Vector3.right * 15;
        Vector3 heightLine = Vector3.forward * 15;

        for (int i = 0; i <= 15; i++)
        {
            start = Vector3.forward * i;
            Debug.DrawLine(start, start + widthLine);
            // This loop sits inside the outer one, so each of the 16 vertical lines is issued 16
            // times per frame.
            for (int j = 0; j <= 15; j++)
            {
                start = Vector3.right * j;
                Debug.DrawLine(start, start + heightLine);
            }
        }

        //Draw Selection

        if (selectionX >= 0 && selectionY >= 0)
        {
            // The two diagonals of the selected tile, from corner to opposite corner.
            Debug.DrawLine(
                Vector3.forward * selectionY + Vector3.right * selectionX,
                Vector3.forward * (selectionY + 1) + Vector3.right * (selectionX + 1));

            Debug.DrawLine(
                 Vector3.forward * (selectionY + 1) + Vector3.right * selectionX,
                 Vector3.forward * selectionY + Vector3.right * (selectionX + 1));
        }
    }
}
