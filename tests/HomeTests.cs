/*
 * Walks the Home scene and the scenes reached from it through Host commands, then checks objects
 * in the scene, the recorded output and the prefs file. Each test starts from the state that
 * GameTest's constructor sets: sound and music on, the ad not ready and the recorder cleared. Load
 * leaves the player past the start flash, so the taps and presses that follow reach built objects.
 * Output is checked for the recorder's prefixed lines, such as scene:, intent:, url:, ad:, quit
 * and sound:.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The Home menu, the name scenes and the ways back, as a player taps through them.</summary>
public class HomeTests : GameTest
{
    /// <summary>
    /// The buttons that Local reveals. They must be hidden when Home opens and shown after the
    /// press.
    /// </summary>
    static readonly string[] PlayerButtons = { "2 Players", "3 Players", "4 Players" };

    /// <summary>
    /// Reads the sprite name on a button's own Image. Music and Sound show their on or off state
    /// this way.
    /// </summary>
    static string Sprite(string button) => Find(button).GetComponent<Image>().sprite.name;

    [Fact]
    public void HomeOpensWithPanelsAndPlayerButtonsHidden()
    {
        // Host.Start's output must begin with the Home load line, so Home is the first scene the
        // game opens.
        Assert.StartsWith("scene: Home\n", Host.Start());
        Do("wait 1");
        Assert.False(Find("RulesPanel").activeSelf);
        Assert.False(Find("QuitPrompt").activeSelf);
        Assert.All(PlayerButtons, b => Assert.False(Find(b).activeSelf));
        // In Host.Show's listing, Share must come right after the scene line.
        Assert.Contains("scene: Home\nbutton: Share", Host.Show());
    }

    [Fact]
    public void ShareStartsAPlainTextSendIntent()
    {
        Load("Home");
        Assert.Contains("intent: android.content.Intent setAction(ACTION_SEND)", Do("press Share"));
        // Exactly one Intent instance must have been made. The filter leaves out AndroidJavaClass
        // objects of the same class name.
        var intent = AndroidJavaObject.Made.Single(o => o.className == "android.content.Intent" && !(o is AndroidJavaClass));
        // Each recorded call is written as its method name followed by its arguments. The first
        // three must set the action, the type and the subject, in that order.
        Assert.Equal(new[] { "setAction ACTION_SEND", "setType text/plain", "putExtra EXTRA_SUBJECT LUDO AFRICA" },
            intent.calls.Take(3).Select(c => c.method + " " + string.Join(" ", c.args)));
        // The fourth call carries the message. Only its opening words are checked, and args[1] is
        // its value after the key.
        Assert.StartsWith("Try this Game.", (string)intent.calls[3].args[1]);
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        Load("Home");
        Assert.Contains("url: market://details?id=com.SolriZo.LUDO", Do("press Rate"));
    }

    [Fact]
    public void RulesShowsTheRulesPanel()
    {
        Load("Home");
        Do("press Rules");
        Assert.True(Find("RulesPanel").activeSelf);
    }

    [Fact]
    public void LocalShowsThePlayerCountButtons()
    {
        Load("Home");
        Do("press Local");
        Assert.All(PlayerButtons, b => Assert.True(Find(b).activeSelf));
    }

    [Fact]
    public void MusicSwapsItsSpriteAndIsReadBackAtTheNextStart()
    {
        Load("Home");
        Assert.Equal("music on", Sprite("Music"));
        Assert.True(Find("Home").GetComponent<AudioSource>().isPlaying);
        Do("press Music");
        Assert.Equal("music off", Sprite("Music"));
        Assert.False(Find("Home").GetComponent<AudioSource>().isPlaying);
        // The choice persists under myInt, which the constructor sets to 1. A value of 0 means
        // music off.
        Assert.Contains("myInt=0", File.ReadAllText(PrefsFile));

        // Music is forced back on first, so the reload can show off only by reading it back from
        // the prefs file.
        Audio.music = true;
        Load("Home");
        Assert.False(Audio.music);
        Assert.Equal("music off", Sprite("Music"));
    }

    [Fact]
    public void SoundOffSilencesRollsAndSteps()
    {
        Load("Home");
        Do("press Sound");
        Assert.Equal("sound off", Sprite("Sound"));
        Load("2Player");
        // Raw 5 and 2 give faces 6 and 3. The 6 takes Yellow1 off its yard tile (10, 10), so a
        // move happened, yet no sound line is recorded.
        rolls.Enqueue(5);
        rolls.Enqueue(2);
        string played = Do("tap Dice", "wait 3");
        Assert.NotEqual((10, 10), Tile("Yellow1"));
        Assert.DoesNotContain("sound:", played);
    }

    [Fact]
    public void EscapeShowsTheQuitPromptWhoseNoHidesItAndYesQuits()
    {
        Load("Home");
        Do("key escape");
        Assert.True(Find("QuitPrompt").activeSelf);
        Do("press NO");
        Assert.False(Find("QuitPrompt").activeSelf);
        // NO closed the prompt, so escape must open it again before YES can be pressed.
        Do("key escape");
        Assert.Contains("quit", Do("press YES"));
        // YES must set quitRequested as well as record quit; PlayerLoop.Run stops its frames once
        // that flag is set.
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ComputerLoadsTheMatchWithOrWithoutAnAd()
    {
        Load("Home");
        Do("press Computer");
        Assert.Equal("CPU2Player", SceneManager.GetActiveScene().name);
        // The first press ran with the ad not ready. This loop checks that the match still loads
        // after the video finishes, is skipped or fails.
        foreach (ShowResult result in new[] { ShowResult.Finished, ShowResult.Skipped, ShowResult.Failed })
        {
            Load("Home");
            Advertisement.SetReady(true, result);
            Assert.Contains("ad: video", Do("press Computer"));
            Assert.Equal("CPU2Player", SceneManager.GetActiveScene().name);
        }
    }

    /// <summary>
    /// second is P2Name's text when only the first name is typed: Player 2 with two players, and
    /// Player 3 with both three and four players.
    /// </summary>
    [Theory]
    [InlineData(2, "Player 2")]
    [InlineData(3, "Player 3")]
    [InlineData(4, "Player 3")]
    public void NamesTypedOrDefaultedAreShownInTheMatch(int players, string second)
    {
        Load("Home");
        Do("press Local", "press " + players + " Players");
        Assert.Equal(players + "PlayerName", SceneManager.GetActiveScene().name);
        // wait 1 lets the pending match load take effect before its name texts are read.
        Do("type TextView1 Ann", "press Play", "wait 1");
        Assert.Equal(players + "Player", SceneManager.GetActiveScene().name);
        Assert.Contains("text P1Name: Ann\ntext P2Name: " + second + "\n", Host.Show());
    }

    [Fact]
    public void BackFromANameSceneOrAMatchGoesHome()
    {
        Load("3PlayerName");
        Do("press Back");
        // Back must reach build index 0, the first scene registered. A match is left through Quit
        // and then its prompt's YES.
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Load("4Player");
        Do("press Quit", "press YES");
        Assert.Equal("Home", SceneManager.GetActiveScene().name);
    }
}
