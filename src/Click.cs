/*
 * Handles button presses across the menus and game scenes. Home-screen buttons share the game,
 * open the store page, show the rules, and flip the music and sound flags in Audio while swapping
 * the icons held by Home. Mode buttons save the entered player names in PlayerName and then try a
 * Unity Ads video; its AdsManager callback loads the game scene, and the scene loads directly when
 * no ad is ready. In-game buttons come in pairs that open and close each mode's quit panel,
 * disabling the dice collider while the panel is open.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
 
public class Click : MonoBehaviour
{
    string subject = "LUDO AFRICA";
    string body = "Try this Game. It is unique variation of Ludo game. It has quite new rules to play Ludo. Sounds interesting,right? then download this game and start playing wth friends. https://play.google.com/store/apps/details?id=com.SolriZo.LUDO";
    /// <summary>
    /// Static, so it is shared across instances and scenes; Localmode expects at least three
    /// entries.
    /// </summary>
    public static List<GameObject> Players = new List<GameObject>();
    public void shareText()
    {
        // Builds an ACTION_SEND intent through JNI with a plain-text type and the subject and body
        // as extras, then starts it from the current Unity activity so Android offers apps that
        // can send text. On other platforms the button does nothing.
        if (Application.platform == RuntimePlatform.Android)
        {  
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }
    }

    public void Rate()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // Opens the game's store listing through a store URI; the call is only made on
            // Android.
            Application.OpenURL("market://details?id=com.SolriZo.LUDO");
        }
    }
    public void ShowRules()
    {
        Home.Rules.gameObject.SetActive(true);
    }

    public void Localmode()
    {
        
        if (Players[0] == isActiveAndEnabled)
        {
            // Activates the first three entries of Players, indexes 0 to 2.
            for (int i = 0; i < 3; i++)
            {
                Players[i].SetActive(true);
            }
        }
    }
    public void MusicStartStop()
    {
        // Index 1 of Home.soundcontrollers is the sprite shown while music is off and index 0 the
        // one shown while it is on. The choice is also written to PlayerPrefs under "myInt" (0
        // off, 1 on) and saved at once, so it lasts beyond the session.
        if (Audio.music)
        {
            Audio.music = false;
            Home.music.image.sprite = Home.soundcontrollers[1];
            PlayerPrefs.SetInt("myInt", 0);
            PlayerPrefs.Save();
        }
        else
        {
            Audio.music = true;
            Home.music.image.sprite = Home.soundcontrollers[0];
            PlayerPrefs.SetInt("myInt", 1);
            PlayerPrefs.Save();
        }
    }
    public void SoundStartStop()
    {
        // Sound uses indexes 3 (off) and 2 (on) of the same sprite array, and this handler only
        // changes Audio.sound, without writing PlayerPrefs.
        if (Audio.sound)
        {
            Audio.sound = false;
            Home.sound.image.sprite = Home.soundcontrollers[3];
        }
        else
        {
            Audio.sound = true;
            Home.sound.image.sprite = Home.soundcontrollers[2];
        }
    }
    public void Computer()
    {
        // Same flow as AdsManager.Show, but the callback loads CPU2Player whatever the ad outcome.
        // When no ad is ready the scene loads straight away, so the player reaches the game either
        // way.
        Advertisement.Initialize(AdsManager.GoogleId);
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = AdsManager.CPUHandleResult };
            Advertisement.Show("video", options);
        }
        else
        {
            SceneManager.LoadScene("CPU2Player");
        }
    }
    public void Player2name()
    {
        SceneManager.LoadScene("2PlayerName");
    }
    public void Player3name()
    {
        SceneManager.LoadScene("3PlayerName");
    }
    public void Player4name()
    {
        SceneManager.LoadScene("4PlayerName");
    }
    public void Play2Player()
    {
        // A blank name field gets a default name written back into it first, so the stored names
        // are the defaults rather than blanks.
        if (GameObject.FindGameObjectWithTag("TextView1").GetComponent<InputField>().text == string.Empty)
        {
            GameObject.FindGameObjectWithTag("TextView1").GetComponent<InputField>().text = "Player 1";
        }
        if (GameObject.FindGameObjectWithTag("TextView2").GetComponent<InputField>().text == string.Empty)
        {
            GameObject.FindGameObjectWithTag("TextView2").GetComponent<InputField>().text = "Player 2";
        }

        // Names are copied into the static PlayerName fields before the scene changes, because the
        // input fields are destroyed along with this scene.
        PlayerName.p1 = GameObject.FindGameObjectWithTag("TextView1").GetComponent<InputField>().text;
        PlayerName.p2 = GameObject.FindGameObjectWithTag("TextView2").GetComponent<InputField>().text;

        // Whether through the ad callback or the fallback, 2Player loads only after the names are
        // set.
        Advertisement.Initialize(AdsManager.GoogleId);
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = AdsManager._2PlayerHandleResult };
            Advertisement.Show("video", options);
        }
        else
        {
            SceneManager.LoadScene("2Player");
        }
    }
    public void Play3Player()
    {
        if (GameObject.FindGameObjectWithTag("TextView1").GetComponent<InputField>().text == string.Empty)
        {
            GameObject.FindGameObjectWithTag("TextView1").GetComponent<InputField>().text = "Player 1";
        }
        if (GameObject.FindGameObjectWithTag("TextView3").GetComponent<InputField>().text == string.Empty)
        {
            GameObject.FindGameObjectWithTag("TextView3").GetComponent<InputField>().text = "Player 3";
        }
        if (GameObject.FindGameObjectWithTag("TextView2").GetComponent<InputField>().text == string.Empty)
        {
            GameObject.FindGameObjectWithTag("TextView2").GetComponent<InputField>().text = "Player 2";
        }

        // Field tags and player slots do not line up by number: TextView3 feeds p2 and TextView2
        // feeds p3, while the defaults follow the tags. So an empty TextView3 makes p2 read
        // "Player 3".
        PlayerName.p1 = GameObject.FindGameObjectWithTag("TextView1").GetComponent<InputField>().text;
        PlayerName.p2 = GameObject.FindGameObjectWithTag("TextView3").GetComponent<InputField>().text;
        PlayerName.p3 = GameObject.FindGameObjectWithTag("TextView2").GetComponent<InputField>().text;

        Advertisement.Initialize(AdsManager.GoogleId);
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = AdsManager._3PlayerHandleResult };
            Advertisement.Show("video", options);
        }
        else
        {
            SceneManager.LoadScene("3Player");
        }
    }
    public void Play4Player()
    {
        if (GameObject.FindGameObjectWithTag("TextView1").GetComponent<InputField>().text == string.Empty)
        {
            GameObject.FindGameObjectWithTag("TextView1").GetComponent<InputField>().text = "Player 1";
        }
        if (GameObject.FindGameObjectWithTag("TextView3").GetComponent<InputField>().text == string.Empty)
        {
            GameObject.FindGameObjectWithTag("TextView3").GetComponent<InputField>().text = "Player 3";
        }
        if (GameObject.FindGameObjectWithTag("TextView2").GetComponent<InputField>().text == string.Empty)
        {
            GameObject.FindGameObjectWithTag("TextView2").GetComponent<InputField>().text = "Player 2";
        }
        if (GameObject.FindGameObjectWithTag("TextView4").GetComponent<InputField>().text == string.Empty)
        {
            GameObject.FindGameObjectWithTag("TextView4").GetComponent<InputField>().text = "Player 4";
        }

        // Same tag-to-slot mapping as Play3Player, with TextView4 feeding p4.
        PlayerName.p1 = GameObject.FindGameObjectWithTag("TextView1").GetComponent<InputField>().text;
        PlayerName.p2 = GameObject.FindGameObjectWithTag("TextView3").GetComponent<InputField>().text;
        PlayerName.p3 = GameObject.FindGameObjectWithTag("TextView2").GetComponent<InputField>().text;
        PlayerName.p4 = GameObject.FindGameObjectWithTag("TextView4").GetComponent<InputField>().text;

        Advertisement.Initialize(AdsManager.GoogleId);
        if (Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = AdsManager._4PlayerHandleResult };
            Advertisement.Show("video", options);
        }
        else
        {
            SceneManager.LoadScene("4Player");
        }
    }
    public void BackTomain()
    {
        // Loads the scene at build index 0, chosen by build order rather than by name.
        SceneManager.LoadScene(0);
    }
    public void CPUQuite2Player()
    {
        // Each Quite/NO pair sets the dice collider and the quit panel in opposite states. The
        // class pair used picks the mode: CPU 2-player, 2-, 3- or 4-player.
        CPUShuffleDice2Player.dise.GetComponent<BoxCollider>().enabled = false;
        CPULudoManager2Player.quite.gameObject.SetActive(true);
    }
    public void CPUNO2Player()
    {
        CPUShuffleDice2Player.dise.GetComponent<BoxCollider>().enabled = true;
        CPULudoManager2Player.quite.gameObject.SetActive(false);
    }

    public void Quite2Player()
    {
        ShuffleDice2Player.dise.GetComponent<BoxCollider>().enabled = false;
        LudoManager2Player.quite.gameObject.SetActive(true);
    }
    public void NO2Player()
    {
        ShuffleDice2Player.dise.GetComponent<BoxCollider>().enabled = true;
        LudoManager2Player.quite.gameObject.SetActive(false);
    }

    public void Quite3Player()
    {
        ShuffleDice3Player.dise.GetComponent<BoxCollider>().enabled = false;
        LudoManager3Player.quite.gameObject.SetActive(true);
    }
    public void NO3Player()
    {
        ShuffleDice3Player.dise.GetComponent<BoxCollider>().enabled = true;
        LudoManager3Player.quite.gameObject.SetActive(false);
    }

    public void Quite4Player()
    {
        // With the collider off, the Physics.Raycast in ShuffleDice.Update cannot hit the die, so
        // no roll can start while the quit panel is open.
        ShuffleDice.dise.GetComponent<BoxCollider>().enabled = false;
        LudoManager.quite.gameObject.SetActive(true);  
    }
    public void NO4Player()
    {
        // Closing the panel makes the die tappable again.
        ShuffleDice.dise.GetComponent<BoxCollider>().enabled = true;
        LudoManager.quite.gameObject.SetActive(false);
    }
    public void NOHome()
    {
       // Only hides the home quit panel; the home screen has no dice collider to toggle.
       Home.quite.gameObject.SetActive(false);
    }
    public void CloseApp()
    {
        // Application.Quit has no effect in the editor.
        Application.Quit();
    }
}
