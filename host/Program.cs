// The start: loads Home (build index 0), runs the stand-in's frames on simulated time and takes
// one typed command a line from standard input. After each command it prints what the game did.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Commands are read one per line, and each one ends by draining Recorder. What the game logged
/// while that command ran is therefore printed once and then cleared.
/// </summary>
public static class Host
{
    public static void Main()
    {
        Console.Write(Start());
        // quitRequested is checked before each read. A command that ends in Application.Quit still
        // prints its output, and then the loop stops without reading another line.
        for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit";)
        {
            Console.Write(Execute(line));
        }
    }

    /// <summary>Registers the scenes and loads Home, as Unity does when the app opens.</summary>
    public static string Start()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        // One frame runs after the load so that the new scene's scripts have run before the log is
        // drained.
        PlayerLoop.Frame();
        return Drain();
    }

    static GameObject Named(string name)
    {
        // Matches by name or by tag, among active objects only, and takes the first in scene
        // order. For example, "Yellow1" finds the piece through either field. The
        // ArgumentException is caught in Execute and printed as an error line.
        return PlayerLoop.Scene.FirstOrDefault(o => o.activeInHierarchy && (o.name == name || o.tag == name))
            ?? throw new ArgumentException("nothing named " + name + " is up");
    }

    /// <summary>A finger on the object's centre for one frame, through the camera and the raycast.</summary>
    public static void Tap(GameObject target)
    {
        // The tap lasts only for this frame, because Input is cleared when the frame ends.
        Input.Tap(Camera.main.WorldToScreenPoint(target.transform.position));
        PlayerLoop.Frame();
    }

    /// <summary>Runs one command: tap, press, type, key escape, wait or show.</summary>
    public static string Execute(string line)
    {
        // The split keeps the rest of the line whole, so names that contain spaces still work:
        // "press 2 Players" gives the command "press" and the name "2 Players".
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : "";
        try
        {
            switch (words[0])
            {
                case "tap":
                    Tap(Named(rest));
                    break;
                case "press":
                    // Invokes onClick directly, skipping the camera and raycast, so the button's
                    // position does not matter. One frame then runs.
                    Named(rest).GetComponent<Button>().onClick.Invoke();
                    PlayerLoop.Frame();
                    break;
                case "type":
                    // The first word names the field and the rest is its text: "type TextView1 Red
                    // team" gives TextView1 the text "Red team". No frame runs, so the text is
                    // read only by a later command such as "press Play".
                    string[] field = rest.Split(' ', 2);
                    Named(field[0]).GetComponent<InputField>().text = field.Length > 1 ? field[1] : "";
                    break;
                case "key":
                    // Always presses Escape, whatever word follows "key".
                    Input.Press(KeyCode.Escape);
                    PlayerLoop.Frame();
                    break;
                case "wait":
                    // Invariant culture makes "0.5" parse the same whatever the machine's locale.
                    PlayerLoop.Run(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "show":
                    // Draining first puts pending log lines ahead of the screen listing.
                    return Drain() + Show();
                case "":
                    break;
                default:
                    // Returns without draining, so any recorded lines wait for the next command.
                    return "commands: tap NAME, press NAME, type NAME TEXT, key escape, wait SECONDS, show, quit\n";
            }
        }
        catch (Exception e) when (e is ArgumentException || e is NullReferenceException)
        {
            Recorder.Add("error: " + e.Message);
        }
        return Drain();
    }

    static string Drain()
    {
        var text = new StringBuilder();
        foreach (string line in Recorder.Lines)
        {
            text.AppendLine(line);
        }
        Recorder.Lines.Clear();
        return text.ToString();
    }

    /// <summary>What the screen shows: scene, texts, fields, buttons and panels up, die faces, markers and pieces.</summary>
    public static string Show()
    {
        var text = new StringBuilder("scene: " + SceneManager.GetActiveScene().name + "\n");
        // ToList takes a snapshot before the listing. Each object is printed by at most the first
        // branch it matches, so the branch order decides which label it gets.
        foreach (GameObject o in PlayerLoop.Scene.Where(o => o.activeInHierarchy).ToList())
        {
            if (o.GetComponent<Text>() != null)
            {
                text.AppendLine("text " + o.tag + ": " + o.GetComponent<Text>().text);
            }
            else if (o.GetComponent<InputField>() != null)
            {
                text.AppendLine("field " + o.name + ": " + o.GetComponent<InputField>().text);
            }
            else if (o.GetComponent<Button>() != null)
            {
                // The placeholder sprite "blank" is left out. Any other sprite is shown in
                // brackets, such as "button: Music [music off]".
                text.AppendLine("button: " + o.name + (o.GetComponent<Image>().sprite.name == "blank" ? "" : " [" + o.GetComponent<Image>().sprite.name + "]"));
            }
            else if (o.GetComponent<Image>() != null)
            {
                text.AppendLine("panel: " + o.name);
            }
            else if (o.name.EndsWith("(Clone)") && o.GetComponent<BoxCollider>() != null)
            {
                string face = o.name.Replace("(Clone)", "");
                // Trace: "d-4(Clone)" gives face "d-4", which prints "die face d-4(Clone): 4
                // selected".
                text.AppendLine("die face " + o.name + ": " + face.Replace("d-", "") + (face.StartsWith("d-") ? " selected" : ""));
            }
            else if (o.name.EndsWith("(Clone)"))
            {
                text.AppendLine("marker: " + o.name.Replace("(Clone)", ""));
            }
            else if (o.tag == "Dice")
            {
                // An enabled collider means the die can be tapped.
                text.AppendLine("die: " + (o.GetComponent<BoxCollider>().enabled ? "ready to roll" : "locked"));
            }
            else if (o.GetComponent<SpriteRenderer>() != null)
            {
                Vector3 p = o.transform.position;
                // Flooring x and z gives the tile column and row: (10.625, 0, 1.875) becomes tile
                // (10, 1). Pieces are built at scale 0.96, above the 0.9 line for "half size".
                text.AppendLine("piece " + o.name + ": tile (" + (int)Math.Floor(p.x) + ", " + (int)Math.Floor(p.z) + ")" + (o.transform.localScale.x < 0.9f ? " half size" : ""));
            }
        }
        return text.ToString();
    }
}
