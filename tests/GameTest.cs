using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the start program joins it: its scene builders, the stand-in's frames, taps
/// through the raycast and presses through the buttons' onClick. Dice and the game's random
/// choices come from a scripted generator: queued values first, then the lowest.
/// </summary>
public abstract class GameTest
{
    class Scripted : System.Random
    {
        readonly Queue<int> values;
        public Scripted(Queue<int> values) { this.values = values; }
        public override int Next(int min, int max) => values.Count > 0 ? values.Dequeue() : min;
    }

    protected static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "ludo-tests-" + Environment.ProcessId + ".txt");
    protected readonly Queue<int> rolls = new Queue<int>();

    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", PrefsFile);
        AppDomain.CurrentDomain.ProcessExit += (sender, e) => File.Delete(PrefsFile);
        Scenes.Register();
    }

    protected GameTest()
    {
        UnityEngine.Random.generator = new Scripted(rolls);
        Recorder.Lines.Clear();
        AndroidJavaObject.Made.Clear();
        Application.quitRequested = false;
        Advertisement.SetReady(false);
        Audio.sound = Audio.music = true;
        PlayerPrefs.SetInt("myInt", 1);
    }

    /// <summary>Runs the start program's commands; what the game did, with no script exception.</summary>
    protected static string Do(params string[] commands)
    {
        string output = string.Concat(commands.Select(Host.Execute));
        Assert.DoesNotContain("exception:", output);
        Assert.DoesNotContain("error:", output);
        return output;
    }

    /// <summary>Loads a scene and plays past the match's start flash.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Do("wait 2");
    }

    /// <summary>Taps the die with these raw values (0..5 for faces 1..6) and plays the roll out.</summary>
    protected void Roll(params int[] values)
    {
        foreach (int v in values) rolls.Enqueue(v);
        Do("tap Dice", "wait 3");
    }

    protected static GameObject Find(string name) => PlayerLoop.Scene.First(o => o.name == name);

    /// <summary>Puts a piece on a path index of the match's manager, as if it had walked there.</summary>
    protected static void Place(string piece, int location)
    {
        dynamic manager = Find("Dice").GetComponent<MonoBehaviour>();
        manager.location[manager.Pieces.IndexOf(Find(piece))] = location;
        Find(piece).transform.position = manager.path[location];
    }

    protected static (int, int) Tile(string name)
    {
        Vector3 p = Find(name).transform.position;
        return ((int)Math.Floor(p.x), (int)Math.Floor(p.z));
    }

    protected static bool Locked(string name) => !Find(name).GetComponent<BoxCollider>().enabled;

    /// <summary>The corner where the die waits: the colour whose turn it is.</summary>
    protected static string Turn()
    {
        Vector3 p = Find("Dice").transform.position;
        return p.z > 8 ? (p.x > 8 ? "Yellow" : "Blue") : (p.x > 8 ? "Red" : "Green");
    }
}
