using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Home scene's script. Click reads the statics below. soundcontrollers holds music on/off at
/// 0/1 and sound on/off at 2/3, filled from the inspector field controllers.
/// </summary>
public class Home : MonoBehaviour
{
    public static Image Rules;
    public static Image quite;
    public static Button music;
    public static Button sound;
    public static List<Sprite> soundcontrollers;
    public List<Sprite> controllers;
    private AudioSource menuMusic;

    /// <summary>
    /// Objects are found by name while they are still active, then the rules panel, the quit
    /// prompt and the player-count buttons are hidden. The music setting saved by Click under
    /// "myInt" is read back here; with nothing saved yet, music is on.
    /// </summary>
    void Start()
    {
        soundcontrollers = controllers;
        menuMusic = GetComponent<AudioSource>();
        Rules = GameObject.Find("RulesPanel").GetComponent<Image>();
        quite = GameObject.Find("QuitPrompt").GetComponent<Image>();
        music = GameObject.Find("Music").GetComponent<Button>();
        sound = GameObject.Find("Sound").GetComponent<Button>();
        Click.Players = new List<GameObject> { GameObject.Find("2 Players"), GameObject.Find("3 Players"), GameObject.Find("4 Players") };
        Rules.gameObject.SetActive(false);
        quite.gameObject.SetActive(false);
        foreach (GameObject players in Click.Players)
        {
            players.SetActive(false);
        }

        Audio.music = PlayerPrefs.GetInt("myInt", 1) == 1;
        music.image.sprite = soundcontrollers[Audio.music ? 0 : 1];
        sound.image.sprite = soundcontrollers[Audio.sound ? 2 : 3];
    }

    /// <summary>
    /// The menu music follows Audio.music, and Escape (the phone's Back key) shows the quit prompt.
    /// </summary>
    void Update()
    {
        if (Audio.music && !menuMusic.isPlaying)
        {
            menuMusic.Play();
        }
        else if (!Audio.music && menuMusic.isPlaying)
        {
            menuMusic.Stop();
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            quite.gameObject.SetActive(true);
        }
    }
}
