// Stand-in for the Unity Ads SDK, not the SDK: once initialised a video is ready until shown; a
// show prints one line, and a video shown with ShowOptions plays to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static bool ready;

        public static void Initialize(string gameId)
        {
            ready = true;
        }

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show(string placementId)
        {
            Show(placementId, null);
        }

        public static void Show(string placementId, ShowOptions options)
        {
            ready = false;
            Console.WriteLine("Unity Ads shows " + placementId);
            options?.resultCallback(ShowResult.Finished);
        }
    }
}
