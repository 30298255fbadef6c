/*
 * Plays a video ad through Unity Ads and routes its outcome. Show initializes the SDK with
 * GoogleId and, if an ad is ready, plays the "video" placement with HandleResult, which only logs
 * the result. The per-mode callbacks are passed to Advertisement.Show by the menu buttons in
 * Click. Each one loads its game scene whether the ad finished, was skipped or failed, so an ad
 * never keeps the player from reaching the game.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;



public class AdsManager:MonoBehaviour
{
    public static string GoogleId = "YOUR_UNITY_ADS_GAME_ID";
    public static void Show()
    {
        // Initialize is called on every Show, before the readiness check; if no ad is ready yet,
        // nothing is shown and no callback runs.
        Advertisement.Initialize(GoogleId);

        if (Advertisement.IsReady())
        {
            var options = new ShowOptions { resultCallback = HandleResult };
            Advertisement.Show("video", options);

        }
    }
    public static void HandleResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("finished");
                break;
            case ShowResult.Skipped:
                Debug.Log("Skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("Failed");
                break;
        }
    }
    /// <summary>
    /// The outcome only decides when the scene loads, not which scene: all three cases load
    /// CPU2Player. The 2-, 3- and 4-player callbacks below follow the same pattern, each with its
    /// own scene.
    /// </summary>
    public static void CPUHandleResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                SceneManager.LoadScene("CPU2Player");
                break;
            case ShowResult.Skipped:
                SceneManager.LoadScene("CPU2Player");
                break;
            case ShowResult.Failed:
                SceneManager.LoadScene("CPU2Player");
                break;
        }
    }
    public static void _2PlayerHandleResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                SceneManager.LoadScene("2Player");
                break;
            case ShowResult.Skipped:
                SceneManager.LoadScene("2Player");

                break;
            case ShowResult.Failed:
                SceneManager.LoadScene("2Player");

                break;
        }
    }
    public static void _3PlayerHandleResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                SceneManager.LoadScene("3Player");
                break;
            case ShowResult.Skipped:
                SceneManager.LoadScene("3Player");

                break;
            case ShowResult.Failed:
                SceneManager.LoadScene("3Player");

                break;
        }
    }
    public static void _4PlayerHandleResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                SceneManager.LoadScene("4Player");
                break;
            case ShowResult.Skipped:
                SceneManager.LoadScene("4Player");

                break;
            case ShowResult.Failed:
                SceneManager.LoadScene("4Player");

                break;
        }
    }

}
