/*
 * Checks the rules of the 4-player match. Each test places pieces on path indexes of the manager,
 * rolls scripted dice and then reads tiles, scales, turns and ShuffleDice's values. Yellow moves
 * first, so a single roll acts for Yellow. The static flags of LudoManager are set directly when a
 * test needs another colour's turn or a finished colour. Roll(0, 0) gives two faces of 1, a move
 * of 2 in all.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the matches rest on, played on the 4-player board.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// The manager script sits on the Dice object. Its path maps each path index to a world
    /// position.
    /// </summary>
    static LudoManager Manager => Find("Dice").GetComponent<LudoManager>();

    /// <summary>
    /// Only the x scale is read as the piece's size.
    /// </summary>
    static float Scale(string piece) => Find(piece).transform.localScale.x;

    [Fact]
    public void APieceLeavesTheYardOnlyWithASelectedSix()
    {
        Load("4Player");
        Place("Yellow1", 3);
        rolls.Enqueue(5);
        rolls.Enqueue(1);
        // Raw 5 and 1 give faces 6 and 2. ShuffleDice.go holds the first queued die, here the 6.
        Do("tap Dice", "wait 1");
        // With the 6 taken out, the 2 alone cannot bring Yellow2 off its yard tile (13, 10).
        Host.Tap(ShuffleDice.go);
        Do("tap Yellow2", "wait 1");
        Assert.Equal((13, 10), Tile("Yellow2"));
        // Tapping go again puts the 6 back, and Yellow2 now leaves the yard.
        Host.Tap(ShuffleDice.go);
        Do("tap Yellow2", "wait 1");
        Assert.Equal((8, 11), Tile("Yellow2"));
    }

    [Fact]
    public void AMoveThatOvershootsTheGoalIsRefused()
    {
        Load("4Player");
        Place("Yellow1", 55);
        rolls.Enqueue(2);
        rolls.Enqueue(3);
        // Faces 3 and 4 would take Yellow1 from 55 to 62, past its goal at 57. It stays on its
        // tile and the turn passes to Red.
        Do("tap Dice", "wait 0.9", "tap Yellow1", "wait 2");
        Assert.Equal((7, 10), Tile("Yellow1"));
        Assert.Equal("Red", Turn());
    }

    [Fact]
    public void ACaptureSendsALoneOpponentHomeButNotOntoTwo()
    {
        Load("4Player");
        Place("Yellow1", 1);
        Place("Red1", 3);
        Roll(0, 0);
        // A move of 2 brings Yellow1 from 1 onto Red1 at 3. Red1 is sent to its yard tile (10, 1).
        Assert.Equal((10, 1), Tile("Red1"));
        Assert.Equal((7, 8), Tile("Yellow1"));

        Load("4Player");
        Place("Yellow1", 1);
        Place("Red1", 3);
        Place("Red2", 3);
        // With two red pieces on index 3, neither is captured, and all three pieces end on the
        // same tile.
        Roll(0, 0);
        Assert.Equal((8, 10), Tile("Yellow1"));
        Assert.Equal((8, 10), Tile("Red1"));
        Assert.Equal((8, 10), Tile("Red2"));
    }

    /// <summary>Path index 8 is a safe cell: nobody is captured there, so the two pieces share it.</summary>
    [Fact]
    public void OnASafeCellTwoPiecesShrinkAndStandApartAndGrowBackWhenOneLeaves()
    {
        Load("4Player");
        Place("Yellow1", 6);
        Place("Red1", 8);
        // Yellow moves 6 to 8 and shares the safe cell with Red1. Both shrink to 0.5 and stand at
        // different points.
        Roll(0, 0);
        Assert.Equal((12, 8), Tile("Red1"));
        Assert.Equal((12, 8), Tile("Yellow1"));
        Assert.Equal(0.5f, Scale("Yellow1"));
        Assert.Equal(0.5f, Scale("Red1"));
        Assert.NotEqual(Find("Yellow1").transform.position.ToString(), Find("Red1").transform.position.ToString());
        // This roll is Red's. Red1 moves 8 to 10, so Yellow1 is left alone, returns to 0.96 and
        // stands on path[8] itself.
        Roll(0, 0);
        Assert.Equal((14, 8), Tile("Red1"));
        Assert.Equal(0.96f, Scale("Yellow1"));
        Assert.Equal(Manager.path[8].ToString(), Find("Yellow1").transform.position.ToString());
    }

    [Theory]
    [InlineData("Yellow", 50, 7, 12)]
    [InlineData("Green", 24, 7, 2)]
    [InlineData("Red", 11, 12, 7)]
    [InlineData("Blue", 37, 2, 7)]
    public void EachColourTurnsIntoItsOwnHomeColumn(string colour, int location, int column, int row)
    {
        Load("4Player");
        // Yellow's flag is cleared first, so only the chosen colour's turn flag is set.
        LudoManager.isYellowTurn = false;
        typeof(LudoManager).GetField("is" + colour + "Turn").SetValue(null, true);
        Place(colour + "1", location);
        // A move of 2 from each colour's location must end in that colour's home column, at
        // (column, row).
        Roll(0, 0);
        Assert.Equal((column, row), Tile(colour + "1"));
    }

    [Fact]
    public void ADoubleSixKeepsTheTurn()
    {
        Load("4Player");
        // Two sixes bring Yellow1 out to (10, 8), and the die stays in Yellow's corner for another
        // roll.
        Roll(5, 5);
        Assert.Equal((10, 8), Tile("Yellow1"));
        Assert.Equal("Yellow", Turn());
    }

    [Fact]
    public void AFinishedColourIsSkipped()
    {
        Load("4Player");
        // Red is marked as no longer active, so faces 1 and 2 pass the turn from Yellow past Red
        // to Green.
        LudoManager.isRedActive = false;
        Roll(0, 1);
        Assert.Equal("Green", Turn());
    }

    [Fact]
    public void ToggledFacesAddOrRemoveTheirValueAndAUsedDieStaysPut()
    {
        Load("4Player");
        Place("Yellow1", 3);
        Place("Yellow2", 10);
        rolls.Enqueue(1);
        rolls.Enqueue(2);
        Do("tap Dice", "wait 1");
        // Raw 1 and 2 give faces 2 and 3. mainvalue is one less than the sum of the selected
        // faces: 2 + 3 - 1 = 4.
        Assert.Equal(4, ShuffleDice.mainvalue);
        // go2 holds the 3. Deselecting it leaves 2 - 1 = 1, and its face is then listed without
        // "selected".
        Host.Tap(ShuffleDice.go2);
        Assert.Equal(1, ShuffleDice.mainvalue);
        Assert.Contains("die face 3(Clone): 3\n", Host.Show());
        Host.Tap(ShuffleDice.go2);
        Assert.Equal(4, ShuffleDice.mainvalue);
        Host.Tap(ShuffleDice.go2);
        // With go2 off again, Yellow1 moves by the 2 alone, from index 3 to path[5].
        Do("tap Yellow1", "wait 1");
        Assert.Equal(Manager.path[5].ToString(), Find("Yellow1").transform.position.ToString());
        Host.Tap(ShuffleDice.go);
        // The used 2 cannot be selected again: tapping go leaves no face selected, and mainvalue
        // becomes 0 - 1 = -1.
        Assert.Equal(-1, ShuffleDice.mainvalue);
        Host.Tap(ShuffleDice.go2);
        // The unused 3 can still be selected: 3 - 1 = 2.
        Assert.Equal(2, ShuffleDice.mainvalue);
    }
}
