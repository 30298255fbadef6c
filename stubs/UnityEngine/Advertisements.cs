// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad is ever ready unless a test's own
// call makes one ready; Show hands the test's chosen result to the callback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool ready;
        private static ShowResult result;

        /// <summary>For tests only: makes an ad ready (or not) that ends with this result.</summary>
        public static void SetReady(bool isReady, ShowResult outcome = ShowResult.Finished)
        {
            ready = isReady;
            result = outcome;
        }

        public static void Initialize(string gameId) { }

        public static bool IsReady() => ready;

        public static void Show(string placementId, ShowOptions options)
        {
            Recorder.Add("ad: " + placementId);
            options.resultCallback?.Invoke(result);
        }
    }
}
