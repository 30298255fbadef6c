using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The four match scenes, each through its own manager and dice script.</summary>
public class MatchTests : GameTest
{
    [Theory]
    [InlineData("4Player", "Red Green Blue Yellow Red")]
    [InlineData("3Player", "Red Green Yellow Red")]
    [InlineData("2Player", "Green Yellow Green")]
    public void RollEnterMoveAndPassTheTurn(string scene, string order)
    {
        string[] turns = order.Split(' ');
        Load(scene);
        rolls.Enqueue(5);
        rolls.Enqueue(2);
        Do("tap Dice", "wait 1");
        string faces = Host.Show();
        Assert.Contains(": 6 selected", faces);
        Assert.Contains(": 3 selected", faces);
        Do("wait 2");
        Assert.Equal((8, 10), Tile("Yellow1"));
        Assert.Equal(turns[0], Turn());
        foreach (string next in turns.Skip(1).Take(turns.Length - 2))
        {
            Roll(0, 1);
            Assert.Equal(next, Turn());
        }

        rolls.Enqueue(5);
        rolls.Enqueue(1);
        Do("tap Dice", "wait 1");
        Assert.Equal((10, 13), Tile("Yellow3"));
        Do("tap Yellow3", "wait 2");
        Assert.Equal((8, 11), Tile("Yellow3"));
        Assert.Equal((8, 10), Tile("Yellow1"));
        Assert.Equal(turns[^1], Turn());
    }

    [Fact]
    public void ComputerPlaysYellowByItselfAndTheUserPlaysGreen()
    {
        rolls.Enqueue(5);
        rolls.Enqueue(2);
        Load("CPU2Player");
        Do("wait 3");
        Assert.Contains(Enumerable.Range(1, 4), n => Tile("Yellow" + n) == (8, 10));
        Assert.Equal("Green", Turn());
        Roll(5, 2);
        Assert.Equal((6, 4), Tile("Green1"));
        Assert.Equal("Yellow", Turn());
    }

    /// <summary>
    /// A finished Yellow1 would land on the green piece in green's home column: the computer must
    /// not pick it for a capture, but move Yellow4 and pass the turn.
    /// </summary>
    [Fact]
    public void ComputerCapturesOnlyWithAPieceWhoseMoveFits()
    {
        rolls.Enqueue(0);
        rolls.Enqueue(0);
        Load("CPU2Player");
        Place("Yellow1", 57);
        Place("Yellow3", 57);
        Place("Yellow4", 17);
        Place("Green1", 4);
        Place("Green3", 59);
        Place("Green4", 38);
        Do("wait 3");
        Assert.Equal(19, Find("Dice").GetComponent<CPULudoManager2Player>().location[3]);
        Assert.Equal("Green", Turn());
    }

    /// <summary>
    /// Yellow1 three short of its goal and a 5 with a 1: the computer walks it by the 1 and does
    /// not finish it with the 5.
    /// </summary>
    [Fact]
    public void ComputerMovesAPieceOnlyByADieThatFitsIt()
    {
        rolls.Enqueue(4);
        rolls.Enqueue(0);
        Load("CPU2Player");
        Place("Yellow1", 54);
        for (int n = 2; n <= 4; n++) Place("Yellow" + n, 57);
        Do("wait 4");
        Assert.Equal(55, Find("Dice").GetComponent<CPULudoManager2Player>().location[0]);
        Assert.Equal("Green", Turn());
    }

    /// <summary>A face tapped after the shake, before the game selects it itself, stays selected.</summary>
    [Fact]
    public void AFaceTappedBeforeTheAutomaticSelectionStaysSelected()
    {
        Load("3Player");
        rolls.Enqueue(1);
        rolls.Enqueue(2);
        Do("tap Dice", "wait 0.6");
        Host.Tap(ShuffleDice3Player.go2);
        Do("wait 0.4");
        Assert.Equal(4, ShuffleDice3Player.mainvalue);
        Assert.Contains("die face d-3(Clone): 3 selected", Host.Show());
    }

    [Theory]
    [InlineData("4Player")]
    [InlineData("3Player")]
    [InlineData("2Player")]
    [InlineData("CPU2Player")]
    public void QuitOrEscapeShowsTheOverlayAndLocksTheDie(string scene)
    {
        Load(scene);
        Do("press Quit");
        Assert.True(Find("Image").activeSelf);
        Assert.True(Locked("Dice"));
        Do("press NO");
        Assert.False(Find("Image").activeSelf);
        Assert.False(Locked("Dice"));
        Do("key escape");
        Assert.True(Find("Image").activeSelf);
        Assert.True(Locked("Dice"));
        Do("press YES");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// All but one colour home and that colour's last piece one tile short: with the die face of 2
    /// put back, the face of 1 brings it in and the game is over.
    /// </summary>
    [Theory]
    [InlineData("4Player", typeof(ShuffleDice), "Red Green Yellow")]
    [InlineData("3Player", typeof(ShuffleDice3Player), "Red Yellow")]
    [InlineData("2Player", typeof(ShuffleDice2Player), "Yellow")]
    [InlineData("CPU2Player", typeof(CPUShuffleDice2Player), "Green")]
    public void GameOverFreezesPiecesAndDieAndAsksForAnAd(string scene, System.Type dice, string finishers)
    {
        Load(scene);
        if (scene == "3Player")
        {
            // The 3-player pieces take taps from their side's second turn on.
            Roll(0, 1);
            Roll(0, 1);
            Roll(0, 1);
        }
        dynamic manager = Find("Dice").GetComponent<MonoBehaviour>();
        string[] colours = finishers.Split(' ');
        foreach (string colour in colours)
        {
            int goal = new[] { 57, 63, 69, 75 }[System.Array.IndexOf(Scenes.Colours, colour)];
            for (int n = 1; n <= 4; n++)
            {
                Place(colour + n, n == 4 && colour == colours[^1] ? goal - 1 : goal);
            }
        }
        if (scene == "CPU2Player")
        {
            rolls.Enqueue(0);
            rolls.Enqueue(1);
            Do("wait 3");
        }
        Advertisement.SetReady(true);
        rolls.Enqueue(0);
        rolls.Enqueue(1);
        Do("tap Dice", "wait 1");
        Host.Tap((GameObject)dice.GetField("go2").GetValue(null));
        string output = Do("tap " + colours[^1] + "4", "wait 2");
        Assert.Contains("marker: gameover", Host.Show());
        Assert.Contains("ad: video", output);
        Assert.True(Locked("Dice"));
        Assert.All(((System.Collections.Generic.List<GameObject>)manager.Pieces), p => Assert.False(p.GetComponent<BoxCollider>().enabled));
    }
}
