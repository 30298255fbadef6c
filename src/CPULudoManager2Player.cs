/*
 * Runs a two-side Ludo board in Unity. Yellow pieces 0–3 and green pieces 4–7 walk a list of tile
 * centres, and each piece's progress is stored as an index in location. Die values live in static
 * fields of CPUShuffleDice2Player. Move walks a piece value + 1 cells, settles captures and shared
 * cells, and marks the die as spent, then either hands the turn over through Aftermove or looks
 * for the next automatic move through CheckAutomove. Yellow moves are chosen by CheckAutomove, the
 * YellowNMove methods and CustomMove, which prefer captures; green moves come through Play or CPU,
 * and green only passes when it has no move. A piece counts as in its yard when its transform
 * matches origin, but as finished by its location, so Start must build path, origin and location
 * before any move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Static fields here and in CPUShuffleDice2Player keep their values across scene loads, which is
/// why OnDestroy resets them to their opening values.
/// </summary>
public class CPULudoManager2Player : MonoBehaviour
{
    /// <summary>
    /// Tile centres in walking order, 64 entries built in Start: 0–51 are the shared ring, 52–57
    /// yellow's home column, 58–63 green's. Move reads path[location + 1] for each step, so any
    /// location a piece can hold before its last cell needs a following entry.
    /// </summary>
    public List<Vector3> path;
    /// <summary>
    /// Scene positions of the eight pieces as Start found them. The athome checks compare against
    /// these, and TowardsHome returns captured pieces to them.
    /// </summary>
    public List<Vector3> origin;
    /// <summary>
    /// Path index per piece, in the same order as Pieces. The yellow yard is -1 and the green yard
    /// is 25; finished is 57 for yellow and 63 for green. Because green's yard value is also ring
    /// index 25, code that compares cells at 25 has to tell a yard green apart from a piece
    /// standing on that ring cell.
    /// </summary>
    public List<int> location;

    /// <summary>
    /// Sprites of piece 0 and piece 4, appended in Start. The list is static, so every reader of
    /// the class sees the same list.
    /// </summary>
    public static List<Sprite> PiecesSprite = new List<Sprite>();



    /// <summary>
    /// Scratch vector that DrawLudoBoard reuses as the start point of each grid line.
    /// </summary>
    Vector3 start;

    /// <summary>
    /// Prefab spawned at the board centre (7.5, 0, 7.5) when one side has all four pieces finished.
    /// </summary>
    public GameObject gameover;
    /// <summary>
    /// Prefab that GameStart flashes on and off at the board centre before the dice are enabled.
    /// </summary>
    public GameObject gamestart;
    /// <summary>
    /// Overlay image found by the name Image in Start; Update shows it while Escape has paused the
    /// board.
    /// </summary>
    public static Image quite;
    private CPUShuffleDice2Player CPUShuffleDice;

    /// <summary>
    /// True while yellow is to move. Play, Move, CheckAutomove, Aftermove and both move guards read
    /// it. Aftermove is the only method here that flips it, and OnDestroy sets it back to true so
    /// each game opens with yellow.
    /// </summary>
    public static bool isYellowTurn = true;

    /// <summary>
    /// Toggled by Escape in Update; while it is true the dice collider stays off, so the dice
    /// cannot be hit by a raycast.
    /// </summary>
    public static bool EscapeFlag = false;
    private Click click;
    /// <summary>
    /// Maps board coordinates to world positions. It supplies the path, the two finish tiles and
    /// the shrunk slot offsets used when pieces share a cell.
    /// </summary>
    TilePosition tilePosition = new TilePosition();
    /// <summary>
    /// Board objects: indices 0–3 are yellow and 4–7 are green. Every per-piece list in this class
    /// uses the same index.
    /// </summary>
    public List<GameObject> Pieces = new List<GameObject>();
    /// <summary>
    /// Scratch candidate lists of slot numbers 0–3 (the piece within its colour, not the Pieces
    /// index). CheckAutomove fills TempValid with yellow moves that land on a lone opponent and
    /// prefers them over valid.
    /// </summary>
    public List<int> valid = new List<int>(), TempValid = new List<int>();

    /// <summary>
    /// Cleared in CheckAutomove and OnDestroy; no method in this class sets it.
    /// </summary>
    public static bool cpuflag = false;
    /// <summary>
    /// Board tile under the mouse, or -1 on both axes when the ray misses the board.
    /// UpdateSelection sets it and DrawLudoBoard draws it.
    /// </summary>
    private int selectionX = -1;
    private int selectionY = -1;
    /// <summary>
    /// Edge length of one tile in world units, used to space the debug grid.
    /// </summary>
    private int boxsize = 1;


    /// <summary>
    /// Puts every turn flag and die value back to its opening state; -1 means no die value. The
    /// dice object is fetched again by its Dice tag so the statics do not keep the reference of
    /// this scene.
    /// </summary>
    void OnDestroy()
    {

        isYellowTurn = true;
        EscapeFlag = false;
        cpuflag = false;
        CPUShuffleDice2Player.prevalue = -1;
        CPUShuffleDice2Player.mainvalue = -1;
        CPUShuffleDice2Player.value2 = -1;
        CPUShuffleDice2Player.value = -1;
        CPUShuffleDice2Player.rightleft = true;
        CPUShuffleDice2Player.dise = GameObject.FindGameObjectWithTag("Dice");
        CPUShuffleDice2Player.diceshuffled = false;
        CPUShuffleDice2Player.go2isused = false;
        CPUShuffleDice2Player.goisused = false;
        CPUShuffleDice2Player.d2 = false;
        CPUShuffleDice2Player.d1 = false;
        CPUShuffleDice2Player.diceFlag = false;
    }

    /// <summary>
    /// Flashes the start banner. Passes 0, 2 and 4 spawn a copy, and passes 1, 3 and 5 destroy the
    /// copy just made, with 0.3 s between passes.
    /// </summary>
    IEnumerator GameStart()
    {
        GameObject temp = new GameObject();
        bool tempawake = true;
        for (int i = 0; i < 6; i++)
        {

            if (tempawake)
            {
                temp = Instantiate(gamestart, new Vector3(7.5f, 0, 7.5f), Quaternion.Euler(90, 0, 0));
            }
            else
            {
                Destroy(temp);

            }
            if (i == 5)
            {
                // diceFlag is raised only on the last pass, about 1.5 s after the coroutine
                // starts, in the same pass that removes the last banner.
                CPUShuffleDice2Player.diceFlag = true;
            }

            yield return new WaitForSeconds(.3f);

            tempawake = !tempawake;
        }
    }
    void Start()
    {
        StartCoroutine(GameStart());

        // GameObject.Find only returns active objects, so the overlay must be active in the scene
        // when this runs; it is hidden right after.
        quite = GameObject.Find("Image").GetComponent<Image>();
        quite.gameObject.SetActive(false);

        GameObject.FindGameObjectWithTag("P1Name").GetComponent<Text>().text = "Computer";
        GameObject.FindGameObjectWithTag("P2Name").GetComponent<Text>().text = "You";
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
        // Index 24, tile (7,0), is where green leaves the ring: Move turns 24 into 57 so that the
        // next step lands on 58.
        path.Add(tilePosition.GetTileCenter(7, 0));
        // Index 25, tile (6,0), is the ring cell whose number green also uses as its yard value.
        // Green's first step out of the yard lands on 26, the next entry.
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
        // Index 50, tile (7,14), is where yellow leaves the ring: Move turns 50 into 51 before
        // stepping, so yellow lands on 52 and never rests on 51.
        path.Add(tilePosition.GetTileCenter(7, 14));
        path.Add(tilePosition.GetTileCenter(8, 14));
        // Index 52 starts the yellow home column. It runs up the middle to 57 at tile (7,8), the
        // tile SendToDestination uses for a finished yellow piece.
        path.Add(tilePosition.GetTileCenter(7, 13));
        path.Add(tilePosition.GetTileCenter(7, 12));
        path.Add(tilePosition.GetTileCenter(7, 11));
        path.Add(tilePosition.GetTileCenter(7, 10));
        path.Add(tilePosition.GetTileCenter(7, 9));
        path.Add(tilePosition.GetTileCenter(7, 8));
        // Entries 58–63 form green's home column, ending at tile (7,6), the tile SendToDestination
        // uses for a finished green piece.
        path.Add(tilePosition.GetTileCenter(7, 1));
        path.Add(tilePosition.GetTileCenter(7, 2));
        path.Add(tilePosition.GetTileCenter(7, 3));
        path.Add(tilePosition.GetTileCenter(7, 4));
        path.Add(tilePosition.GetTileCenter(7, 5));
        path.Add(tilePosition.GetTileCenter(7, 6));

        // Yard positions are read from the scene as placed, so all eight pieces must stand in
        // their yards when Start runs, or the athome checks will be wrong from the first turn.
        for (int i = 0; i < 8; i++)
        {
            origin.Add(Pieces[i].transform.position);
        }






        // Yellow yard value -1: the first step of a yellow piece leaving the yard reads path[0].
        for (int i = 0; i < 4; i++)
        {
            location.Add(-1);
        }
        // Green yard value 25: the first step of a green piece leaving the yard reads path[26].
        for (int i = 4; i < 8; i++)
        {
            location.Add(25);
        }
        // Only one sprite per colour is stored, taken from the first piece of each colour.
        PiecesSprite.Add(Pieces[0].GetComponent<SpriteRenderer>().sprite);
        PiecesSprite.Add(Pieces[4].GetComponent<SpriteRenderer>().sprite);


    }

    /// <summary>
    /// Returns true when no yellow piece is both on the board and movable: each one is in the yard,
    /// finished, or ValidMoveYellow finds that none of the three die values fits it. Yard pieces
    /// count as unable to move here, even after a 5.
    /// </summary>
    public bool AllYellowValidMove()
    {
        if (!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0) && !Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1) && !Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2) && !Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3))
        {
            return true;
        }

        return false;


    }


    /// <summary>
    /// Green counterpart of AllYellowValidMove: true when every green piece is in the yard,
    /// finished, or fits no die.
    /// </summary>
    public bool AllGreenValidMove()
    {
        if (!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4) && !Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5) && !Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6) && !Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7))
        {
            return true;
        }

        return false;


    }



    /// <summary>
    /// Sends a piece index to its move method only when the piece belongs to the side to move.
    /// Indices 0–3 act on yellow's turn and 4–7 on green's; any other index is ignored.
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
    /// Chooses a green move automatically when the choice is forced, and does nothing while
    /// mainvalue is -1 (no die value set). On yellow's turn it only clears valid. valid holds slot
    /// numbers 0–3, which the dispatch below maps to Green1Move through Green4Move.
    /// </summary>
    public void CPU()
    {
        if (CPUShuffleDice2Player.mainvalue != -1)
        {
            valid.Clear();

            if (!isYellowTurn)
            {
                // A 5 on either die can bring a piece out of the yard, so this branch has
                // different candidate rules from the one below.
                if (CPUShuffleDice2Player.value == 5 || CPUShuffleDice2Player.value2 == 5)
                {
                    // True when at least one green piece on the board has a die value that fits
                    // it.
                    if ((!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4)) || (!Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5)) || (!Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6)) || (!Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7)))
                    {

                        valid.Clear();
                        if (!Green1athome() && !Green1atdest())
                        {

                            // ManualValidMoveGreen and ValidMoveGreen both return true when a move
                            // does not fit, so this reads as "mainvalue fits, or any die fits".
                            if (!ManualValidMoveGreen(location[4], 4) || !ValidMoveGreen(location[4], 4))
                            {
                                // Candidates are added only when no green piece is in the yard.
                                // With a yard piece waiting, valid stays empty and the choice is
                                // left to Play.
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
                        // Only a single candidate is played automatically; with two or more, the
                        // choice is left to Play.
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
                        // No board piece fits any die, so bringing a piece out with the 5 is the
                        // only kind of move left.
                        if (AllGreenathome())
                        {
                            // With all four pieces in the yard, each is an equally good choice.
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
                            // The result is used as an index into valid, whose entries are slot
                            // numbers 0–3.
                            int z = CPUShuffleDice2Player.Genrandom(0, valid.Count);
                            if (valid[z] == 0)
                            {
                                Green1Move();
                            }
                            else if (valid[z] == 1)
                            {
                                Green2Move();
                            }
                            else if (valid[z] == 2)
                            {
                                Green3Move();
                            }
                            else if (valid[z] == 3)
                            {
                                Green4Move();
                            }
                        }
                    }

                }
                else //dice can be anyother without 5
                {
                    // Without a 5 no yard piece can come out, so with all four in the yard there
                    // is nothing to pick.
                    if (AllGreenathome())
                    {
                        valid.Clear();
                    }
                    else
                    {
                        if (!Green1athome() && !Green1atdest())
                        {

                            // A board piece is a candidate when mainvalue or either single die
                            // value fits it.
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

                    // As in the 5 branch, only a forced choice is played here.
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
    /// Predicts a capture without changing anything. It returns the Pieces index of the single
    /// opponent on loc, or -1, where x is the mover's Pieces index. It also returns -1 when loc
    /// holds any piece of the mover's colour, when two or more opponents are there, or when a
    /// yellow mover checks 25, where yard greens are recorded.
    /// </summary>
    private int GetAnypieceishere(int loc, int x)
    {
        int count = 0;
        // These are the cells Anypieceishere never captures on, plus the two final cells 57 and
        // 63.
        if (loc == 0 || loc == 8 || loc == 13 || loc == 21 || loc == 26 || loc == 34 || loc == 39 || loc == 47 || loc == 63 || loc == 57)
        {

        }
        else
        {
            int y;
            int index = -1;
            for (y = 0; y < origin.Count; y++)
            {
                if (location[y] == loc && y != x)
                {
                    if (x < 4 && y < 4)
                    {
                        return -1;
                    }
                    if (x > 3 && y > 3)
                    {
                        return -1;
                    }
                    // Green pieces in the yard hold 25, so without this check a yellow piece
                    // landing on ring cell 25 would appear to meet them.
                    if (x < 4 && y > 3 && loc == 25)
                    {
                        return -1;
                    }
                    count++;
                    index = y;
                }
            }
            // Exactly one opponent is required: with 0 matches index stays -1, and with 2 or more
            // count is above 1.
            if (count == 1 && index != -1)
            {
                return index;
            }
        }
        return -1;
    }

    /// <summary>
    /// Move calls this when one die value is still unspent. On yellow's turn it plays a move
    /// itself: a capture first, else a random candidate, and it passes through Aftermove when no
    /// yellow piece can move. On green's turn it plays nothing and only passes when green has no
    /// legal move; otherwise the board waits for input.
    /// </summary>
    public void CheckAutomove()
    {



        valid.Clear();
        TempValid.Clear();
        // valid and TempValid are cleared so that slots from an earlier call cannot be picked.
        cpuflag = false;
        if (isYellowTurn)
        {
            // A 5 on either die lets a yard piece out, which changes which pieces are candidates.
            if (CPUShuffleDice2Player.value == 5 || CPUShuffleDice2Player.value2 == 5)
            {
                // Every piece is in the yard: a random slot is chosen, and its YellowNMove brings
                // it out when the 5 is on a die flagged by d1 or d2.
                if (AllYellowathome())//sab ker ghar par he toh
                {
                    valid.Add(0);
                    valid.Add(1);
                    valid.Add(2);
                    valid.Add(3);

                    int x = CPUShuffleDice2Player.Genrandom(0, valid.Count);
                    if (valid[x] == 0)
                    {
                        Yellow1Move();
                    }
                    else if (valid[x] == 1)
                    {
                        Yellow2Move();
                    }
                    else if (valid[x] == 2)
                    {
                        Yellow3Move();
                    }
                    else if (valid[x] == 3)
                    {
                        Yellow4Move();
                    }

                }
                else if (Yellow1athome() || Yellow2athome() || Yellow3athome() || Yellow4athome())
                {
                    // Yard pieces are added first, then board pieces that mainvalue fits. No slot
                    // is added twice, because the second group requires the piece to be out of the
                    // yard.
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
                    // Capture check. The landing index is taken as location + mainvalue + 1,
                    // because Move walks mainvalue + 1 cells; for example, location 10 with
                    // mainvalue 3 gives 14. A yard piece never qualifies, because
                    // ManualValidMoveYellow returns true for -1.
                    if (GetAnypieceishere(location[0] + CPUShuffleDice2Player.mainvalue + 1, 0) != -1 && !ManualValidMoveYellow(location[0], 0))
                    {
                        TempValid.Add(0);
                    }
                    if (GetAnypieceishere(location[1] + CPUShuffleDice2Player.mainvalue + 1, 1) != -1 && !ManualValidMoveYellow(location[1], 1))
                    {
                        TempValid.Add(1);
                    }
                    if (GetAnypieceishere(location[2] + CPUShuffleDice2Player.mainvalue + 1, 2) != -1 && !ManualValidMoveYellow(location[2], 2))
                    {
                        TempValid.Add(2);
                    }
                    if (GetAnypieceishere(location[3] + CPUShuffleDice2Player.mainvalue + 1, 3) != -1 && !ManualValidMoveYellow(location[3], 3))
                    {
                        TempValid.Add(3);
                    }

                    // A capture is started directly with Moveyellow, which skips YellowNMove's
                    // coin flip. Without a capture, a random candidate goes through YellowNMove.
                    if (TempValid.Count > 0)
                    {
                        int b = CPUShuffleDice2Player.Genrandom(0, TempValid.Count);
                        if (TempValid[b] == 0)
                        {
                            Moveyellow(0);
                        }
                        else if (TempValid[b] == 1)
                        {
                            Moveyellow(1);
                        }
                        else if (TempValid[b] == 2)
                        {
                            Moveyellow(2);
                        }
                        else if (TempValid[b] == 3)
                        {
                            Moveyellow(3);
                        }

                    }
                    else if (valid.Count != 0)
                    {
                        int m = CPUShuffleDice2Player.Genrandom(0, valid.Count);
                        if (valid[m] == 0)
                        {
                            Yellow1Move();
                        }
                        else if (valid[m] == 1)
                        {
                            Yellow2Move();
                        }
                        else if (valid[m] == 2)
                        {
                            Yellow3Move();
                        }
                        else if (valid[m] == 3)
                        {
                            Yellow4Move();
                        }
                    }
                }
                else if ((!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0)) || (!Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1)) || (!Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2)) || (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3)))
                {
                    // No yellow piece is in the yard in this branch. A board piece is a candidate
                    // when mainvalue or either single die value fits it.
                    if (!Yellow1athome() && !Yellow1atdest())
                    {
                        if (!ManualValidMoveYellow(location[0], 0) || !ValidMoveYellow(location[0], 0))
                        {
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

                    if (GetAnypieceishere(location[0] + CPUShuffleDice2Player.mainvalue + 1, 0) != -1 && !ManualValidMoveYellow(location[0], 0))
                    {
                        TempValid.Add(0);
                    }
                    if (GetAnypieceishere(location[1] + CPUShuffleDice2Player.mainvalue + 1, 1) != -1 && !ManualValidMoveYellow(location[1], 1))
                    {
                        TempValid.Add(1);
                    }
                    if (GetAnypieceishere(location[2] + CPUShuffleDice2Player.mainvalue + 1, 2) != -1 && !ManualValidMoveYellow(location[2], 2))
                    {
                        TempValid.Add(2);
                    }
                    if (GetAnypieceishere(location[3] + CPUShuffleDice2Player.mainvalue + 1, 3) != -1 && !ManualValidMoveYellow(location[3], 3))
                    {
                        TempValid.Add(3);
                    }

                    if (TempValid.Count > 0)
                    {
                        int y = CPUShuffleDice2Player.Genrandom(0, TempValid.Count);
                        if (TempValid[y] == 0)
                        {
                            Moveyellow(0);
                        }
                        else if (TempValid[y] == 1)
                        {
                            Moveyellow(1);
                        }
                        else if (TempValid[y] == 2)
                        {
                            Moveyellow(2);
                        }
                        else if (TempValid[y] == 3)
                        {
                            Moveyellow(3);
                        }

                    }
                    else if (valid.Count != 0)
                    {
                        int z = CPUShuffleDice2Player.Genrandom(0, valid.Count);
                        if (valid[z] == 0)
                        {
                            Yellow1Move();
                        }
                        else if (valid[z] == 1)
                        {
                            Yellow2Move();
                        }
                        else if (valid[z] == 2)
                        {
                            Yellow3Move();
                        }
                        else if (valid[z] == 3)
                        {
                            Yellow4Move();
                        }
                    }

                }
                else
                {
                    // A 5 was rolled, but no piece is in the yard and no board piece fits any die,
                    // so yellow passes.
                    Aftermove();
                }
            }
            else if (AllYellowathome())
            {
                // No 5 and every piece in the yard: nothing can move, so the turn passes.
                Aftermove();
            }
            else if ((!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0)) || (!Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1)) || (!Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2)) || (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3)))
            {
                // Same candidate rules as the 5 branch, minus the yard pieces.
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

                if (GetAnypieceishere(location[0] + CPUShuffleDice2Player.mainvalue + 1, 0) != -1 && !ManualValidMoveYellow(location[0], 0))
                {
                    TempValid.Add(0);
                }
                if (GetAnypieceishere(location[1] + CPUShuffleDice2Player.mainvalue + 1, 1) != -1 && !ManualValidMoveYellow(location[1], 1))
                {
                    TempValid.Add(1);
                }
                if (GetAnypieceishere(location[2] + CPUShuffleDice2Player.mainvalue + 1, 2) != -1 && !ManualValidMoveYellow(location[2], 2))
                {
                    TempValid.Add(2);
                }
                if (GetAnypieceishere(location[3] + CPUShuffleDice2Player.mainvalue + 1, 3) != -1 && !ManualValidMoveYellow(location[3], 3))
                {
                    TempValid.Add(3);
                }

                if (TempValid.Count > 0)
                {
                    int y = CPUShuffleDice2Player.Genrandom(0, TempValid.Count);

                    if (TempValid[y] == 0)
                    {
                        Moveyellow(0);
                    }
                    else if (TempValid[y] == 1)
                    {
                        Moveyellow(1);
                    }
                    else if (TempValid[y] == 2)
                    {
                        Moveyellow(2);
                    }
                    else if (TempValid[y] == 3)
                    {
                        Moveyellow(3);
                    }

                }
                else
                {
                    // valid cannot be empty here. The branch condition found a board piece that
                    // some die fits, so ValidMoveYellow is false for it and it passes the test
                    // above.
                    int z = CPUShuffleDice2Player.Genrandom(0, valid.Count);
                    if (valid[z] == 0)
                    {
                        Yellow1Move();
                    }
                    else if (valid[z] == 1)
                    {
                        Yellow2Move();
                    }
                    else if (valid[z] == 2)
                    {
                        Yellow3Move();
                    }
                    else if (valid[z] == 3)
                    {
                        Yellow4Move();
                    }
                }

            }
            else
            {
                // No yellow move exists, so the turn is handed over.
                Aftermove();
            }
        }


        else
        {
            // On green's turn nothing is played here; this part only decides whether green must
            // pass.
            if (CPUShuffleDice2Player.value == 5 || CPUShuffleDice2Player.value2 == 5)
            {
                // With a 5 and a piece in the yard, green always has a move, so no action is
                // taken.
                if (Green1athome() || Green2athome() || Green3athome() || Green4athome())
                {

                }
                else if (!(!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4) || !Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5) || !Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6) || (!Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7))))
                {

                    // No board green piece fits any die and no yard piece can use the 5, so green
                    // passes.
                    Aftermove();
                }
            }
            else
            {
                // Without a 5, a side with every piece in the yard has no move.
                if (AllGreenathome())
                {
                    Aftermove();
                }
                else if (!(!Green1athome() && !Green1atdest() && !ValidMoveGreen(location[4], 4) || !Green2athome() && !Green2atdest() && !ValidMoveGreen(location[5], 5) || !Green3athome() && !Green3atdest() && !ValidMoveGreen(location[6], 6) || (!Green4athome() && !Green4atdest() && !ValidMoveGreen(location[7], 7))))
                {
                    Aftermove();
                }
            }
        }
    }
    /// <summary>
    /// A BoxCollider is what Physics.Raycast hits, so turning these off keeps yellow pieces from
    /// being picked.
    /// </summary>
    private void DeactiveYellow()
    {
        for (int i = 0; i < 4; i++)
        {
            Pieces[i].GetComponent<BoxCollider>().enabled = false;
        }
    }
    /// <summary>
    /// Enables all four yellow colliders, finished ones included; Update turns the finished ones
    /// off again on the next frame.
    /// </summary>
    public void ActiveYellow()
    {
        for (int i = 0; i < 4; i++)
        {
            Pieces[i].GetComponent<BoxCollider>().enabled = true;
        }
    }
    private void DeactiveGreen()
    {
        for (int i = 4; i < 8; i++)
        {
            Pieces[i].GetComponent<BoxCollider>().enabled = false;
        }
    }
    public void ActiveGreen()
    {
        for (int i = 4; i < 8; i++)
        {
            Pieces[i].GetComponent<BoxCollider>().enabled = true;
        }
    }
    /// <summary>
    /// Ends the current side's turn. It clears every die value, destroys both die objects, hands
    /// the turn over and readies the dice for the next roll. The mover's colliders are turned back
    /// on before the turn flips, so they are active for that side's next turn.
    /// </summary>
    public void Aftermove()
    {
        //reset variable
        if (isYellowTurn)
        {
            // Input for the side that just moved was turned off by Move; it is restored here.
            ActiveYellow();
        }
        else if (!isYellowTurn)
        {
            ActiveGreen();
        }
        CPUShuffleDice2Player.mainvalue = -1;
        CPUShuffleDice2Player.value2 = -1;
        CPUShuffleDice2Player.value = -1;

        Destroy(CPUShuffleDice2Player.go);
        Destroy(CPUShuffleDice2Player.go2);

        // The dice object is read before the turn flips; only its placement below depends on the
        // new turn.
        GameObject dice = CPUShuffleDice2Player.dise;
        // A prevalue of 10 keeps the turn with the same side; any other value flips it.
        if (CPUShuffleDice2Player.prevalue == 10)
        {

        }
        else
        {
            isYellowTurn = !isYellowTurn;
        }
        // The dice are placed at the rest position of the side that now moves.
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
        CPUShuffleDice2Player.diceFlag = true;
        CPUShuffleDice2Player.diceshuffled = false;
        CPUShuffleDice2Player.go2isused = false;
        CPUShuffleDice2Player.goisused = false;
        CPUShuffleDice2Player.d2 = false;
        CPUShuffleDice2Player.d1 = false;
    }
    /// <summary>
    /// Walks piece x forward mainvalue + 1 cells, one every 0.2 s, then settles captures, shared
    /// cells and die bookkeeping. Input for the mover's colour and both dice colliders stays off
    /// until the final step. The method ends by checking whether either side has finished.
    /// </summary>
    IEnumerator Move(int x)
    {
        if (isYellowTurn)
        {
            DeactiveYellow();
        }
        else if (!isYellowTurn)
        {
            DeactiveGreen();
        }
        // Both die objects lose their colliders while the piece walks; the final step turns them
        // back on.
        CPUShuffleDice2Player.go.GetComponent<BoxCollider>().enabled = false;
        CPUShuffleDice2Player.go2.GetComponent<BoxCollider>().enabled = false;
        if (CPUShuffleDice2Player.mainvalue != -1)
        {
            // A yellow piece in its home column that no die fits cannot move. If all four yellow
            // pieces are stuck the turn passes; otherwise the coroutine stops and waits for
            // another choice.
            if (location[x] >= 52 && (x == 0 || x == 1 || x == 2 || x == 3) && ValidMoveYellow(location[x], x))
            {
                if (ValidMoveYellow(location[0], 0) && ValidMoveYellow(location[1], 1) && ValidMoveYellow(location[2], 2) && ValidMoveYellow(location[3], 3))
                {
                    Aftermove();
                }
                else
                {
                    yield break;
                }
            }
            else if (location[x] >= 58 && (x == 4 || x == 5 || x == 6 || x == 7) && ValidMoveGreen(location[x], x))
            {
                // Green's home column starts at 58; the same rule applies as for yellow.
                if (ValidMoveGreen(location[4], 4) && ValidMoveGreen(location[5], 5) && ValidMoveGreen(location[6], 6) && ValidMoveGreen(location[7], 7))
                {
                    Aftermove();
                }
                else
                {
                    yield break;
                }
            }
            else
            {
                // i runs from 0 to mainvalue inclusive, so a mainvalue of 3 walks 4 cells.
                for (int i = 0; i <= CPUShuffleDice2Player.mainvalue; i++)
                {

                    // A piece already on its final cell does not move, but the last-step
                    // bookkeeping below still runs.
                    if ((location[x] == 57 && (x == 0 || x == 1 || x == 2 || x == 3)) || (location[x] == 63 && (x == 4 || x == 5 || x == 6 || x == 7)))
                    {

                    }
                    else
                    {
                        // Before the piece leaves, any lone piece that shared this cell is grown
                        // back to full size, since Decreasesize had shrunk it.
                        Increasesize(location[x], x);

                        Pieces[x].transform.localScale = new Vector3(0.96f, 0.96f, 0.96f);
                        // Ring wrap: 51 becomes -1 so that the step lands on path[0]. Only green
                        // can reach this, because yellow passes through 51 within a single step.
                        if (location[x] == 51)
                        {
                            location[x] = -1;
                        }
                        // Yellow's exit: 50 becomes 51, so the step lands on path[52], the first
                        // cell of its home column.
                        if (location[x] == 50)
                        {

                            if (x == 0 || x == 1 || x == 2 || x == 3)
                            {
                                location[x] = 51;
                            }
                        }

                        // Green's exit: 24 becomes 57, so the step lands on path[58], the first
                        // cell of its home column.
                        if (location[x] == 24)
                        {
                            if (x == 4 || x == 5 || x == 6 || x == 7)
                            {
                                location[x] = 57;
                            }
                        }
                        PlaySound();

                        // The target is read before location is incremented. The animation and the
                        // wait both last 0.2 s, so each step finishes before the next one starts.
                        StartCoroutine(MoveToPosition(Pieces[x].transform, path[location[x] + 1], .2f));
                        location[x]++;
                        yield return new WaitForSeconds(.2f);
                    }
                    // Final step: input is restored, the landing cell is settled, and the die is
                    // marked as spent.
                    if (i == CPUShuffleDice2Player.mainvalue)
                    {
                        if (isYellowTurn)
                        {
                            ActiveYellow();
                        }
                        else if (!isYellowTurn)
                        {
                            ActiveGreen();
                        }
                        CPUShuffleDice2Player.go.GetComponent<BoxCollider>().enabled = true;
                        CPUShuffleDice2Player.go2.GetComponent<BoxCollider>().enabled = true;


                        // The capture is checked first. If it sent the mover to its final cell,
                        // location[x] already holds that cell when Decreasesize lays out the
                        // pieces.
                        Anypieceishere(location[x], x);
                        Decreasesize(location[x], x);

                        //selected move is done
                        CPUShuffleDice2Player.ChangeMainValue();
                        // This turns the d1/d2 flags into goisused/go2isused, which decide the
                        // branch below.
                        ChangeValuesofisused();

                        yield return new WaitForSeconds(.2f);



                        // With both dice spent the turn ends; otherwise CheckAutomove looks for a
                        // move for the remaining die.
                        if (CPUShuffleDice2Player.goisused && CPUShuffleDice2Player.go2isused)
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
        }


        // This runs after every pass through Move that does not stop early, including the
        // Aftermove paths at the top.
        if (AllYellowatdest())
        {
            //game is over
            AdsManager.Show();
            Instantiate(gameover, new Vector3(7.5f, 0, 7.5f), Quaternion.Euler(90, 0, 0));
            freezAlll();
            CPUShuffleDice2Player.diceFlag = false;


        }
        else if (AllGreenatdest())
        {
            AdsManager.Show();
            Instantiate(gameover, new Vector3(7.5f, 0, 7.5f), Quaternion.Euler(90, 0, 0));
            freezAlll();
            CPUShuffleDice2Player.diceFlag = false;

        }




    }
    /// <summary>
    /// Blocks all input by turning off every piece collider and the dice collider.
    /// </summary>
    public void freezAlll()
    {

        DeactiveGreen();
        DeactiveYellow();
        CPUShuffleDice2Player.dise.GetComponent<BoxCollider>().enabled = false;

    }
    /// <summary>
    /// Plays the step sound from the object named Audio Source, only when Audio.sound is set; the
    /// object is looked up on every step.
    /// </summary>
    private void PlaySound()
    {
        if (Audio.sound)
        {
            GameObject.Find("Audio Source").GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Records which die the finished move spent, using the d1/d2 selection flags, and clears those
    /// flags.
    /// </summary>
    private void ChangeValuesofisused()
    {
        // Both flags set means the move used both dice together. Both are marked as spent, and
        // value and value2 are left for Aftermove to clear, because Move calls it next.
        if (CPUShuffleDice2Player.d1 && CPUShuffleDice2Player.d2)
        {

            CPUShuffleDice2Player.goisused = true;
            CPUShuffleDice2Player.go2isused = true;
            CPUShuffleDice2Player.d1 = CPUShuffleDice2Player.d2 = false;
        }
        else if (CPUShuffleDice2Player.d1 && !CPUShuffleDice2Player.d2)
        {
            // Only die 1 was spent: its value becomes -1, so later fit checks ignore it.
            CPUShuffleDice2Player.goisused = true;
            CPUShuffleDice2Player.value = -1;
            CPUShuffleDice2Player.d1 = false;
        }
        else if (CPUShuffleDice2Player.d2 && !CPUShuffleDice2Player.d1)
        {
            CPUShuffleDice2Player.go2isused = true;
            CPUShuffleDice2Player.value2 = -1;
            CPUShuffleDice2Player.d2 = false;
        }

    }
    /// <summary>
    /// Returns true when none of the die values can move the yellow piece at loc, and false as soon
    /// as one fits, so callers negate it to mean "can move". A yard piece (-1) always returns true,
    /// because leaving the yard is handled by the 5 checks. x is not read.
    /// </summary>
    private bool ValidMoveYellow(int loc, int x)
    {
        if (loc == -1)
        {
            return true;
        }
        int remaining = 0;
        // The ring leg counts the 50→52 jump as one step, hence 56. For example, from 50,
        // remaining = 6: 52, 53, 54, 55, 56, 57. In the home column the count is 57 - loc; for
        // example, 55 leaves 2.
        if (loc >= 0 && loc <= 50)
        {
            remaining = 56 - loc;
        }
        else
        {
            remaining = 57 - loc;
        }
        // A die fits when its value is below remaining, because Move walks value + 1 cells. For
        // example, remaining 6 allows up to a 5, which is 6 steps.
        if ((CPUShuffleDice2Player.mainvalue < remaining && (CPUShuffleDice2Player.mainvalue != -1)) || (CPUShuffleDice2Player.value < remaining && (CPUShuffleDice2Player.value != -1)) || (CPUShuffleDice2Player.value2 < remaining && (CPUShuffleDice2Player.value2 != -1)))
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// Same test as ValidMoveYellow with mainvalue alone, which is the value Move will actually
    /// walk.
    /// </summary>
    private bool ManualValidMoveYellow(int loc, int x)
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
        if ((CPUShuffleDice2Player.mainvalue < remaining && (CPUShuffleDice2Player.mainvalue != -1)))
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// Green's yard value 25 always returns true. remaining counts the cells to 63, with the 24→58
    /// jump counted as one step. In the column it is 63 - loc, so 60 leaves 3. On 0–24 it is 30 -
    /// loc, so 24 leaves 6. On 26–51 it is 82 - loc, so 26 leaves 56: 26 to 51, the wrap to 0, 0 to
    /// 24, then the column.
    /// </summary>
    private bool ValidMoveGreen(int loc, int x)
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
        if ((CPUShuffleDice2Player.mainvalue < remaining && (CPUShuffleDice2Player.mainvalue != -1)) || (CPUShuffleDice2Player.value < remaining && (CPUShuffleDice2Player.value != -1)) || (CPUShuffleDice2Player.value2 < remaining && (CPUShuffleDice2Player.value2 != -1)))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Green counterpart of ManualValidMoveYellow, checking mainvalue alone with the same remaining
    /// counts as ValidMoveGreen.
    /// </summary>
    private bool ManualValidMoveGreen(int loc, int x)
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
        if ((CPUShuffleDice2Player.mainvalue < remaining && (CPUShuffleDice2Player.mainvalue != -1)))
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// Performs the capture that GetAnypieceishere predicts, on the cell piece x has just reached.
    /// With exactly one opponent there, that piece's location becomes its yard value and the piece
    /// is put back at its origin, while the mover jumps straight to its final cell.
    /// </summary>
    private void Anypieceishere(int loc, int x)
    {
        int count = 0;
        // These ring indices never capture; 0 and 26 are the first cells reached from the yellow
        // and green yards.
        if (loc == 0 || loc == 8 || loc == 13 || loc == 21 || loc == 26 || loc == 34 || loc == 39 || loc == 47)
        {

        }
        else
        {
            int y;
            int index = -1;
            for (y = 0; y < origin.Count; y++)
            {
                if (location[y] == loc && y != x)
                {
                    if (x < 4 && y < 4)
                    {
                        return;
                    }
                    if (x > 3 && y > 3)
                    {
                        return;
                    }
                    if (x < 4 && y > 3 && loc == 25)
                    {
                        return;
                    }
                    count++;
                    index = y;
                }
            }
            // Location is reset before TowardsHome moves the object, so once both lines have run,
            // location and transform agree for the captured piece.
            if (count == 1 && index != -1)
            {
                if (index < 4)
                {
                    location[index] = -1;
                }
                else if (index > 3 && index < 8)
                {
                    location[index] = 25;
                }
                // The mover goes to its final cell first, and only then is the captured piece
                // returned to its yard.
                SendToDestination(x);
                TowardsHome(index);
                return;
            }
        }
    }
    /// <summary>
    /// Jumps piece x to its final cell: 57 at tile (7,8) for yellow, or 63 at tile (7,6) for green.
    /// The first Increasesize grows back a lone piece left on the old cell.
    /// </summary>
    private void SendToDestination(int x)
    {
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
        // Decreasesize shrinks x and any pieces already on the final tile. If exactly one other
        // piece is there, Increasesize then returns that piece to full size at the tile centre.
        Decreasesize(location[x], x);
        Increasesize(location[x], x);
    }
    /// <summary>
    /// Places piece x exactly on its recorded origin, which makes its athome check true again.
    /// Indices outside 0–7 do nothing, and the scale is left unchanged.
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
    }
    /// <summary>
    /// Starts Move only on yellow's turn. x is used as a Pieces index, which for yellow equals its
    /// slot 0–3.
    /// </summary>
    public void Moveyellow(int x)
    {
        if (isYellowTurn)
        {
            StartCoroutine(Move(x));
        }
    }
    /// <summary>
    /// Starts Move only on green's turn; callers pass Pieces indices 4–7.
    /// </summary>
    private void Movegreen(int x)
    {
        if (!isYellowTurn)
        {
            StartCoroutine(Move(x));
        }


    }

    /// <summary>
    /// Moves a transform from where it stands at the start to position over timeToMove seconds.
    /// Vector3.Lerp clamps t to 1, so the last frame lands exactly on position.
    /// </summary>
    public IEnumerator MoveToPosition(Transform transform, Vector3 position, float timeToMove)
    {
        var currentPos = transform.position;
        var t = 0f;
        while (t < 1)
        {
            // At 60 frames per second, a 0.2 s move adds about 0.083 per frame and ends after
            // roughly 12 frames.
            t += Time.deltaTime / timeToMove;
            transform.position = Vector3.Lerp(currentPos, position, t);
            yield return null;
        }

    }



    // Update is called once per frame
    void Update()
    {

        // Escape toggles the pause: the overlay is shown and the dice collider turned off, and a
        // second press undoes both.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            EscapeFlag = !EscapeFlag;
            if (EscapeFlag)
            {
                CPUShuffleDice2Player.dise.GetComponent<BoxCollider>().enabled = false;
                quite.gameObject.SetActive(true);
            }
            else
            {
                CPUShuffleDice2Player.dise.GetComponent<BoxCollider>().enabled = true;
                quite.gameObject.SetActive(false);
            }
        }
        // ActiveYellow and ActiveGreen turn on every collider of their colour, so finished pieces
        // (57 for yellow, 63 for green) are switched off again on every frame.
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

        // An ArgumentOutOfRangeException raised during selection is logged, and the frame carries
        // on.
        try
        {
            TrackSelection();
        }
        catch (System.ArgumentOutOfRangeException ex)
        {
            Debug.Log("Exception :" + ex);
        }

    }

    private void TrackSelection()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            {
                if (Physics.Raycast(ray, out hit))
                {
                }
            }

        }
        else
        {
            // On frames without a click, the tile under the mouse is refreshed and the debug grid
            // is drawn.
            UpdateSelection();
            DrawLudoBoard();
        }
    }

    /// <summary>
    /// Runs CustomMove after 0.5 s through MonoBehaviour.Invoke; the string must match the method's
    /// name.
    /// </summary>
    public void InvokeCustomMove()
    {
        Invoke("CustomMove", .5f);
    }
    /// <summary>
    /// Picks a yellow move for whichever die is still unused. With both unused, one die is chosen
    /// at random first, and the other is taken when the chosen one does not fit the picked piece.
    /// Only board pieces that a die fits are candidates, so this never brings a piece out of the
    /// yard.
    /// </summary>
    public void CustomMove()
    {
        valid.Clear();
        if (!CPUShuffleDice2Player.goisused && !CPUShuffleDice2Player.go2isused)
        {

            // Random.Range with int bounds excludes the upper bound, so x is 0 or 1, and each die
            // is picked first half the time.
            int x = UnityEngine.Random.Range(0, 2);
            if (x == 0)
            {
                CPUShuffleDice2Player.ClickD2();
            }
            else
            {
                CPUShuffleDice2Player.ClickD1();
            }
            // Candidates are board pieces that any of the three die values fits; yard and finished
            // pieces are left out.
            if (!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0))
            {
                valid.Add(0);
            }

            if (!Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1))
            {
                valid.Add(1);
            }

            if (!Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2))
            {
                valid.Add(2);
            }

            if (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3))
            {
                valid.Add(3);
            }

            if (valid.Count > 0)
            {
                x = CPUShuffleDice2Player.Genrandom(0, valid.Count);
                // ManualValidMoveYellow returning true means mainvalue does not fit the picked
                // piece, so both dice are clicked before the move starts.
                if (ManualValidMoveYellow(location[valid[x]], valid[x]))
                {
                    CPUShuffleDice2Player.ClickD1();
                    CPUShuffleDice2Player.ClickD2();
                }
                if (valid[x] == 0)
                {
                    Moveyellow(0);
                }
                else if (valid[x] == 1)
                {
                    Moveyellow(1);
                }
                else if (valid[x] == 2)
                {
                    Moveyellow(2);
                }
                else if (valid[x] == 3)
                {
                    Moveyellow(3);
                }

            }


        }//dise 2
        else if (!CPUShuffleDice2Player.go2isused && CPUShuffleDice2Player.goisused)
        {
            // Only die 2 remains, so it is selected before the candidates are gathered.
            CPUShuffleDice2Player.ClickD2();
            int x = 0;

            if (!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0))
            {
                valid.Add(0);
            }

            if (!Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1))
            {
                valid.Add(1);
            }

            if (!Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2))
            {
                valid.Add(2);
            }

            if (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3))
            {
                valid.Add(3);
            }

            if (valid.Count > 0)
            {

                x = CPUShuffleDice2Player.Genrandom(0, valid.Count);

                if (valid[x] == 0)
                {
                    Moveyellow(0);
                }
                else if (valid[x] == 1)
                {
                    Moveyellow(1);
                }
                else if (valid[x] == 2)
                {
                    Moveyellow(2);
                }
                else if (valid[x] == 3)
                {
                    Moveyellow(3);
                }


            }

        }//dice 1
        else if (!CPUShuffleDice2Player.goisused && CPUShuffleDice2Player.go2isused)
        {

            // Only die 1 remains, so it is selected before the candidates are gathered.
            CPUShuffleDice2Player.ClickD1();
            int x = 0;

            if (!Yellow1athome() && !Yellow1atdest() && !ValidMoveYellow(location[0], 0))
            {
                valid.Add(0);
            }

            if (!Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1))
            {
                valid.Add(1);
            }

            if (!Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2))
            {
                valid.Add(2);
            }

            if (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3))
            {
                valid.Add(3);
            }

            if (valid.Count > 0)
            {

                x = CPUShuffleDice2Player.Genrandom(0, valid.Count);

                if (valid[x] == 0)
                {
                    Moveyellow(0);
                }
                else if (valid[x] == 1)
                {
                    Moveyellow(1);
                }
                else if (valid[x] == 2)
                {
                    Moveyellow(2);
                }
                else if (valid[x] == 3)
                {
                    Moveyellow(3);
                }


            }
        }

    }
    /// <summary>
    /// Handles yellow slot 0. In the yard, with a 5 on a flagged die, it takes 5 off mainvalue and
    /// moves. On the board, when mainvalue fits, it moves at once if no other yellow piece can use
    /// mainvalue; otherwise a coin flip decides between moving and calling CustomMove after 0.5 s.
    /// When mainvalue does not fit but some board piece fits a die, CustomMove decides.
    /// </summary>
    public void Yellow1Move()
    {
        if (Yellow1athome())
        {
            if ((CPUShuffleDice2Player.value == 5 && CPUShuffleDice2Player.d1) || (CPUShuffleDice2Player.value2 == 5 && CPUShuffleDice2Player.d2))
            {
                // Move walks mainvalue + 1 cells, so a mainvalue of 5 becomes 0 and the piece
                // takes a single step onto path[0]. A mainvalue of 8 would leave 3, a walk of 4
                // cells.
                CPUShuffleDice2Player.mainvalue -= 5;
                Moveyellow(0);
                return;
            }
        }


        if (!Yellow1athome() && !ManualValidMoveYellow(location[0], 0) && !Yellow1atdest())
        {
            // Only a result of 0 moves this piece; any other result defers to CustomMove.
            int x = CPUShuffleDice2Player.Genrandom(0, 2);
            // True when no other yellow piece could use mainvalue, because each one is in the
            // yard, finished, or not fitted by mainvalue.
            if ((Yellow2athome() || Yellow2atdest() || (!Yellow2athome() && !Yellow2atdest() && ManualValidMoveYellow(location[1], 1))) && (Yellow3athome() || Yellow3atdest() || (!Yellow3athome() && !Yellow3atdest() && ManualValidMoveYellow(location[2], 2))) && (Yellow4athome() || Yellow4atdest() || (!Yellow4athome() && !Yellow4atdest() && ManualValidMoveYellow(location[3], 3))))
            {
                Moveyellow(0);
            }
            else
            {
                if (x == 0)
                {
                    Moveyellow(0);
                }
                else
                {
                    InvokeCustomMove();
                }
            }


        }
        else if (!Yellow1athome() && !ValidMoveYellow(location[0], 0) && !Yellow1atdest() || !Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1) || !Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2) || (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3)))
        {
            // Reached when this piece cannot use mainvalue, or is in the yard without a flagged 5,
            // but some board piece has a die that fits; CustomMove picks the move instead.
            InvokeCustomMove();
        }

    }
    /// <summary>
    /// Same rules as Yellow1Move for slot 1; the only-choice test checks slots 0, 2 and 3.
    /// </summary>
    public void Yellow2Move()
    {
        if (Yellow2athome())
        {
            if ((CPUShuffleDice2Player.value == 5 && CPUShuffleDice2Player.d1) || (CPUShuffleDice2Player.value2 == 5 && CPUShuffleDice2Player.d2))
            {
                CPUShuffleDice2Player.mainvalue -= 5;
                Moveyellow(1);
                return;
            }
        }
        if (!Yellow2athome() && !ManualValidMoveYellow(location[1], 1) && !Yellow2atdest())
        {
            int x = CPUShuffleDice2Player.Genrandom(0, 2);
            if ((Yellow1athome() || Yellow1atdest() || (!Yellow1athome() && !Yellow1atdest() && ManualValidMoveYellow(location[0], 0))) && (Yellow3athome() || Yellow3atdest() || (!Yellow3athome() && !Yellow3atdest() && ManualValidMoveYellow(location[2], 2))) && (Yellow4athome() || Yellow4atdest() || (!Yellow4athome() && !Yellow4atdest() && ManualValidMoveYellow(location[3], 3))))
            {
                Moveyellow(1);


            }
            else
            {
                if (x == 0)
                {
                    Moveyellow(1);
                }
                else
                {
                    InvokeCustomMove();
                }
            }



        }
        else if (!Yellow1athome() && !ValidMoveYellow(location[0], 0) && !Yellow1atdest() || !Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1) || !Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2) || (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3)))
        {
            InvokeCustomMove();
        }

    }
    /// <summary>
    /// Same rules as Yellow1Move for slot 2; the only-choice test checks slots 0, 1 and 3.
    /// </summary>
    public void Yellow3Move()
    {
        if (Yellow3athome())
        {
            if ((CPUShuffleDice2Player.value == 5 && CPUShuffleDice2Player.d1) || (CPUShuffleDice2Player.value2 == 5 && CPUShuffleDice2Player.d2))
            {
                CPUShuffleDice2Player.mainvalue -= 5;
                Moveyellow(2);
                return;
            }
        }
        if (!Yellow3athome() && !ManualValidMoveYellow(location[2], 2) && !Yellow3atdest())
        {
            int x = CPUShuffleDice2Player.Genrandom(0, 2);
            if ((Yellow1athome() || Yellow1atdest() || (!Yellow1athome() && !Yellow1atdest() && ManualValidMoveYellow(location[0], 0))) && (Yellow2athome() || Yellow2atdest() || (!Yellow2athome() && !Yellow2atdest() && ManualValidMoveYellow(location[1], 1))) && (Yellow4athome() || Yellow4atdest() || (!Yellow4athome() && !Yellow4atdest() && ManualValidMoveYellow(location[3], 3))))
            {
                Moveyellow(2);
            }
            else
            {
                if (x == 0)
                {
                    Moveyellow(2);
                }
                else
                {
                    InvokeCustomMove();
                }
            }




        }
        else if (!Yellow1athome() && !ValidMoveYellow(location[0], 0) && !Yellow1atdest() || !Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1) || !Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2) || (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3)))
        {
            InvokeCustomMove();
        }

    }
    /// <summary>
    /// Same rules as Yellow1Move for slot 3; the only-choice test checks slots 0, 1 and 2.
    /// </summary>
    public void Yellow4Move()
    {
        if (Yellow4athome())
        {
            if ((CPUShuffleDice2Player.value == 5 && CPUShuffleDice2Player.d1) || (CPUShuffleDice2Player.value2 == 5 && CPUShuffleDice2Player.d2))
            {
                CPUShuffleDice2Player.mainvalue -= 5;
                Moveyellow(3);
                return;
            }
        }
        if (!Yellow4athome() && !ManualValidMoveYellow(location[3], 3) && !Yellow4atdest())
        {
            int x = CPUShuffleDice2Player.Genrandom(0, 2);
            if ((Yellow1athome() || Yellow1atdest() || (!Yellow1athome() && !Yellow1atdest() && ManualValidMoveYellow(location[0], 0))) && (Yellow2athome() || Yellow2atdest() || (!Yellow2athome() && !Yellow2atdest() && ManualValidMoveYellow(location[1], 1))) && (Yellow3athome() || Yellow3atdest() || (!Yellow3athome() && !Yellow3atdest() && ManualValidMoveYellow(location[2], 2))))
            {
                Moveyellow(3);
            }
            else
            {
                if (x == 0)
                {
                    Moveyellow(3);
                }
                else
                {
                    InvokeCustomMove();
                }
            }




        }
        else if (!Yellow1athome() && !ValidMoveYellow(location[0], 0) && !Yellow1atdest() || !Yellow2athome() && !Yellow2atdest() && !ValidMoveYellow(location[1], 1) || !Yellow3athome() && !Yellow3atdest() && !ValidMoveYellow(location[2], 2) || (!Yellow4athome() && !Yellow4atdest() && !ValidMoveYellow(location[3], 3)))
        {
            InvokeCustomMove();
        }

    }
    /// <summary>
    /// Green slot 0 (Pieces 4). It leaves the yard on a flagged 5 in the same way as yellow, and
    /// otherwise moves only when mainvalue fits. There is no coin flip or fallback, so choosing a
    /// piece that does not fit does nothing.
    /// </summary>
    public void Green1Move()
    {
        if (Green1athome())
        {
            if ((CPUShuffleDice2Player.value == 5 && CPUShuffleDice2Player.d1) || (CPUShuffleDice2Player.value2 == 5 && CPUShuffleDice2Player.d2))
            {
                CPUShuffleDice2Player.mainvalue -= 5;
                Movegreen(4);
                return;
            }
        }

        // A board piece moves only when mainvalue, the value Move will walk, fits it.
        if (!Green1athome() && !Green1atdest() && !ManualValidMoveGreen(location[4], 4))
        {
            Movegreen(4);
        }
    }

    /// <summary>
    /// Same rules as Green1Move for Pieces 5.
    /// </summary>
    public void Green2Move()
    {
        if (Green2athome())
        {
            if ((CPUShuffleDice2Player.value == 5 && CPUShuffleDice2Player.d1) || (CPUShuffleDice2Player.value2 == 5 && CPUShuffleDice2Player.d2))
            {
                CPUShuffleDice2Player.mainvalue -= 5;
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
    /// Same rules as Green1Move for Pieces 6.
    /// </summary>
    public void Green3Move()
    {
        if (Green3athome())
        {
            if ((CPUShuffleDice2Player.value == 5 && CPUShuffleDice2Player.d1) || (CPUShuffleDice2Player.value2 == 5 && CPUShuffleDice2Player.d2))
            {
                CPUShuffleDice2Player.mainvalue -= 5;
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
    /// Same rules as Green1Move for Pieces 7.
    /// </summary>
    public void Green4Move()
    {
        if (Green4athome())
        {
            if ((CPUShuffleDice2Player.value == 5 && CPUShuffleDice2Player.d1) || (CPUShuffleDice2Player.value2 == 5 && CPUShuffleDice2Player.d2))
            {
                CPUShuffleDice2Player.mainvalue -= 5;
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
    /// Lays out piece x and every other piece on cell loc side by side. Each is scaled to 0.5 and
    /// placed at its own slot offset from the tile centre, chosen by the TilePosition method for
    /// its colour and slot. It reads path[location[x]], so location[x] must equal loc; Move calls
    /// it after the final step.
    /// </summary>
    private void Decreasesize(int loc, int x)
    {
        for (int i = 0; i < origin.Count; i++)
        {

            // Yard entries are skipped: yellow pieces at -1 and green pieces at 25 are not sharing
            // a board cell.
            if (location[i] == loc && i != x)
            {
                if (loc == -1 && i < 4)
                {

                }
                else if (loc == 25 && (i > 3 && i < 8))
                {

                }
                else
                {
                    // Only the if-chains matching the colours of x and i take effect, so each of
                    // the two pieces is placed once at its slot offset.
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


                }

            }
        }

    }
    /// <summary>
    /// Undoes Decreasesize for a piece about to be left alone. When exactly one other piece stands
    /// on loc, it goes back to scale 0.96 at the tile centre path[location[x]]. With two or more
    /// others, the shrunk layout stays. Call it while location[x] still equals loc, before x moves
    /// away.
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
                    // Yard entries are not counted: green pieces at 25 and yellow pieces at -1
                    // stand in their yards, not on the cell.
                    if ((loc != 25 && i > 3) || (loc != -1 && i < 4))
                    {
                        count = count + 1;
                        index = i;
                    }



                }
            }

            if (count == 1)
            {
                if (index != -1 && ((index < 4) || index != 25 && index != -1 && (index > 3)))
                {



                    Pieces[index].transform.localScale = new Vector3(0.96f, 0.96f, 0.96f);
                    Pieces[index].transform.SetPositionAndRotation(path[location[x]], Quaternion.Euler(90, 0, 0));

                }

            }

        }
    }
    /// <summary>
    /// Move's game-over check relies on this and AllGreenatdest.
    /// </summary>
    public bool AllYellowatdest()
    {
        if (location[0] == 57 && location[1] == 57 && location[2] == 57 && location[3] == 57)
        {
            return true;
        }
        return false;
    }
    public bool AllGreenatdest()
    {
        if (location[4] == 63 && location[5] == 63 && location[6] == 63 && location[7] == 63)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Finished is read from location (57 for yellow, 63 for green), unlike the yard checks, which
    /// read the transform.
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
    /// True only when all four yellow transforms sit on their origins.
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
    /// Yard status comes from the transform, not location: x and z must match origin within
    /// Mathf.Approximately, and y is ignored. Once the piece has moved off origin, even partway
    /// through its first step's animation, it counts as out of the yard.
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
    /// Casts a ray from the mouse onto the LudoPlane layer only, up to 100 units. A miss sets both
    /// indices to -1, which turns off the highlight in DrawLudoBoard.
    /// </summary>
    private void UpdateSelection()
    {
        if (!Camera.main)
        {
            Debug.Log("Camera Not Found");
            return;
        }

        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100, LayerMask.GetMask("LudoPlane")))
        {
            //get the indecies of the tile i 've hit
            selectionX = (int)hit.point.x;
            // Tiles are one unit wide starting at the origin, so casting the hit point to int
            // gives the tile; a hit at (7.6, 0, 3.2) gives tile (7, 3).
            selectionY = (int)hit.point.z;
        }
        else
        {
            selectionX = -1;
            selectionY = -1;
        }
    }
    /// <summary>
    /// Draws the 15 × 15 tile grid with Debug.DrawLine, which shows only in the Scene view or with
    /// gizmos on: 16 lines along x and 16 along z, with the z lines redrawn on every outer pass.
    /// </summary>
    private void DrawLudoBoard()
    {
        Vector3 widthLine = Vector3.right * 15 * boxsize;
        Vector3 heightLine = Vector3.forward * 15 * boxsize;
        for (int i = 0; i <= 15; i++)
        {
            start = Vector3.forward * i * boxsize;
            Debug.DrawLine(start, start + widthLine);
            for (int j = 0; j <= 15; j++)
            {
                start = Vector3.right * j * boxsize;
                Debug.DrawLine(start, start + heightLine);
            }
        }
        //Draw The Select
        if (selectionX >= 0 && selectionY >= 0)
        {
            // Marks the selected tile with its two diagonals, from (x, y) to (x+1, y+1) and from
            // (x, y+1) to (x+1, y).
            Debug.DrawLine(
                Vector3.forward * selectionY + Vector3.right * selectionX,
                Vector3.forward * (selectionY + 1) + Vector3.right * (selectionX + 1));
            Debug.DrawLine(
                Vector3.forward * (selectionY + 1) + Vector3.right * selectionX,
                Vector3.forward * selectionY + Vector3.right * (selectionX + 1));
        }
    }
}
