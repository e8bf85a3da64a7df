// Stand-in for Unity's ads service (not Unity): no ad ever plays. A rewarded video answers Failed
// unless a test's own call to AnswerForTests says otherwise; play never sets that test switch.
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
        // What Show(placementId, options) reports: Failed unless a test's own AnswerForTests says otherwise.
        static ShowResult nextResult = ShowResult.Failed;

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

        public static void AnswerForTests(ShowResult result) => nextResult = result;

        internal static void Reset()
        {
            isInitialized = false;
            nextResult = ShowResult.Failed;
        }
    }
}
