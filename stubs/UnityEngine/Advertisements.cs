// Stand-in for Unity's ads service (not Unity): no ad ever plays.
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
        public static bool isSupported => true;
        public static bool isInitialized { get; private set; }
        // What Show(placementId, options) reports; set only by tests.
        public static ShowResult nextResult = ShowResult.Failed;

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Player.Out.WriteLine($"ads: initialized {gameId}{(testMode ? " (test mode)" : "")}");
        }

        public static void Show() => Player.Out.WriteLine("ads: an ad would show here");

        public static void Show(string placementId, ShowOptions options)
        {
            Player.Out.WriteLine($"ads: {placementId} would show here: {nextResult}");
            options?.resultCallback?.Invoke(nextResult);
        }

        internal static void Reset()
        {
            isInitialized = false;
            nextResult = ShowResult.Failed;
        }
    }
}
