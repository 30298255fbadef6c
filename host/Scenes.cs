// Builds the eight scenes that Unity would load from scene files, as listed in shared/scenes.md:
// the objects, names, tags, components and inspector values that the scripts look up. Art is a
// blank placeholder.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder runs when its scene loads and creates the objects that the game scripts look up by
/// name, tag or field.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Match scenes use the first N entries in this order: 2 players get Yellow and Green, and 3
    /// players add Red.
    /// </summary>
    public static readonly string[] Colours = { "Yellow", "Green", "Red", "Blue" };
    /// <summary>
    /// The faces and markers are built once and reused by every later match scene. Resources.Add
    /// takes them out of each scene.
    /// </summary>
    static List<GameObject> faces;
    static GameObject gamestart, gameover;

    /// <summary>Registers every scene with the SceneManager, in build order (Home is index 0).</summary>
    public static void Register()
    {
        // Registration order gives the build index: Home 0, then 2PlayerName to 4PlayerName at 1
        // to 3, then the four match scenes.
        SceneManager.Register("Home", BuildHome);
        foreach (int n in new[] { 2, 3, 4 })
        {
            // The foreach variable is new on each pass, so each lambda keeps its own player count.
            SceneManager.Register(n + "PlayerName", () => BuildNames(n));
        }
        SceneManager.Register("2Player", () => BuildMatch<LudoManager2Player, ShuffleDice2Player>(2, "NO2Player", "Quite2Player"));
        SceneManager.Register("3Player", () => BuildMatch<LudoManager3Player, ShuffleDice3Player>(3, "NO3Player", "Quite3Player"));
        SceneManager.Register("4Player", () => BuildMatch<LudoManager, ShuffleDice>(4, "NO4Player", "Quite4Player"));
        SceneManager.Register("CPU2Player", () => BuildMatch<CPULudoManager2Player, CPUShuffleDice2Player>(2, "CPUNO2Player", "CPUQuite2Player"));
    }

    static GameObject Make(string name, string tag = "Untagged")
    {
        return new GameObject(name) { tag = tag };
    }

    static GameObject Button(string name, UnityAction onClick, GameObject parent = null)
    {
        GameObject button = Make(name);
        // Show in Program.cs leaves out a sprite named "blank".
        button.AddComponent<Image>().sprite = new Sprite("blank");
        button.AddComponent<Button>().onClick.AddListener(onClick);
        // A button with a parent counts as inactive while its parent is hidden, because
        // activeInHierarchy checks the parent.
        button.transform.SetParent(parent?.transform);
        return button;
    }

    static void BuildHome()
    {
        // Home.Start reads this AudioSource. The sprite order fixes the indices it uses: music
        // on/off at 0/1, sound on/off at 2/3.
        Home home = Make("Home").AddComponent<Home>();
        home.gameObject.AddComponent<AudioSource>();
        foreach (string sprite in new[] { "music on", "music off", "sound on", "sound off" })
        {
            home.controllers.Add(new Sprite(sprite));
        }
        Click click = Make("Click").AddComponent<Click>();
        Button("Share", click.shareText);
        Button("Rate", click.Rate);
        Button("Rules", click.ShowRules);
        Button("Local", click.Localmode);
        Button("Music", click.MusicStartStop);
        Button("Sound", click.SoundStartStop);
        Button("Computer", click.Computer);
        Button("2 Players", click.Player2name);
        Button("3 Players", click.Player3name);
        Button("4 Players", click.Player4name);
        // These names are the ones that Home.Start finds and then hides.
        Make("RulesPanel").AddComponent<Image>();
        GameObject quit = Make("QuitPrompt");
        quit.AddComponent<Image>();
        Button("YES", click.CloseApp, quit);
        Button("NO", click.NOHome, quit);
    }

    static void BuildNames(int players)
    {
        Click click = Make("Click").AddComponent<Click>();
        for (int i = 1; i <= players; i++)
        {
            // Each field gets the same string as name and tag, so commands can find it by either
            // one.
            Make("TextView" + i, "TextView" + i).AddComponent<InputField>();
        }
        // The Play handler is chosen by player count, and any count other than 2 or 3 uses the
        // 4-player one.
        Button("Play", players == 2 ? click.Play2Player : players == 3 ? click.Play3Player : click.Play4Player);
        Button("Back", click.BackTomain);
    }

    /// <summary>A blank prefab, kept out of the scene; die faces get a collider so they can be tapped.</summary>
    static GameObject Prefab(string name, bool face)
    {
        // The constructor puts the prefab into the scene; Resources.Add removes it and keeps it
        // under "Prefabs/" plus its name.
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<Renderer>();
        if (face)
        {
            prefab.AddComponent<BoxCollider>();
        }
        return Resources.Add("Prefabs/" + name, prefab);
    }

    static void MakePrefabs()
    {
        // Returns early so repeated match loads reuse the same prefab objects.
        if (faces != null)
        {
            return;
        }
        faces = new List<GameObject>();
        // The list holds faces 1 to 6 at indices 0 to 5, then d-1 to d-6 at 6 to 11.
        foreach (string prefix in new[] { "", "d-" })
        {
            for (int face = 1; face <= 6; face++)
            {
                faces.Add(Prefab(prefix + face, true));
            }
        }
        gamestart = Prefab("gamestart", false);
        gameover = Prefab("gameover", false);
    }

    /// <summary>The yard spot of piece n (0..3) of a colour: yellow top right, green bottom left, red bottom right, blue top left.</summary>
    public static Vector3 Yard(string colour, int n)
    {
        float x = colour == "Yellow" || colour == "Red" ? 10.5f : 1.5f;
        float z = colour == "Yellow" || colour == "Blue" ? 10.5f : 1.5f;
        // Spots are 3 apart, two per row. Yellow piece 3 sits at (13.5, 0, 13.5); Green piece 0
        // sits at (1.5, 0, 1.5).
        return new Vector3(x + 3 * (n % 2), 0, z + 3 * (n / 2));
    }

    /// <summary>A match scene; no and quit name the Click methods of its quit overlay's NO and of its Quit button.</summary>
    static void BuildMatch<TManager, TDice>(int colours, string no, string quit) where TManager : MonoBehaviour, new() where TDice : MonoBehaviour, new()
    {
        MakePrefabs();
        Click click = Make("Click").AddComponent<Click>();
        GameObject camera = Make("Main Camera", "MainCamera");
        camera.AddComponent<Camera>();
        // The camera sits above the board centre (7.5, 7.5) at height 20.
        camera.transform.position = new Vector3(7.5f, 20, 7.5f);

        GameObject dice = Make("Dice", "Dice");
        dice.transform.SetPositionAndRotation(DiseOriginPos.DiseYellow, Quaternion.Euler(90, 0, 0));
        dice.AddComponent<BoxCollider>();
        dice.AddComponent<Renderer>();
        // The manager and the dice script share the object tagged Dice, with its collider.
        TManager manager = dice.AddComponent<TManager>();
        TDice script = dice.AddComponent<TDice>();

        var pieces = new List<GameObject>();
        for (int c = 0; c < colours; c++)
        {
            for (int n = 0; n < 4; n++)
            {
                // Name and tag are the same, for example "Red2".
                GameObject piece = Make(Colours[c] + (n + 1), Colours[c] + (n + 1));
                piece.AddComponent<BoxCollider>();
                piece.AddComponent<SpriteRenderer>().sprite = new Sprite("blank");
                piece.transform.localScale = new Vector3(0.96f, 0.96f, 0.96f);
                piece.transform.SetPositionAndRotation(Yard(Colours[c], n), Quaternion.Euler(90, 0, 0));
                pieces.Add(piece);
            }
        }
        // Fields are set by name; a field the script lacks is skipped without error.
        Set(manager, "Pieces", pieces);
        Set(manager, "gameover", gameover);
        Set(manager, "gamestart", gamestart);
        Set(script, "gamestart", gamestart);
        // Each script gets its own copy of the list, so the shared cache is left unchanged.
        Set(script, "dises", new List<GameObject>(faces));

        GameObject overlay = Make("Image");
        overlay.AddComponent<Image>();
        Button("YES", click.BackTomain, overlay);
        // Binds the named Click method to this instance; an unknown name makes CreateDelegate
        // throw ArgumentException while the scene is built.
        Button("NO", (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), click, no), overlay);
        // Quit has no parent, so it stays up while the overlay is hidden.
        Button("Quit", (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), click, quit));
        for (int p = 1; p <= colours; p++)
        {
            // One text per player, tagged P1Name up to PnName.
            Make("P" + p + "Name", "P" + p + "Name").AddComponent<Text>();
        }
        Make("Audio Source").AddComponent<AudioSource>();
        Make("ShakeDice").AddComponent<AudioSource>();
    }

    /// <summary>Sets an inspector field, if the script has one (CPU2Player's dice script loads its faces itself).</summary>
    static void Set(object script, string field, object value)
    {
        // Only public instance fields are found; anything else makes GetField return null, and
        // nothing is set.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public)?.SetValue(script, value);
    }
}
