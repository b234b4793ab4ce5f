// Stands in for Unity Ads (UnityEngine.Advertisements). There is no ad network: the platform is not supported
// and every show fails, unless a test says otherwise with its own calls.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool supported;
        static ShowResult result = ShowResult.Failed;

        public static bool isSupported => supported;

        // Nothing to connect to: initializing changes nothing.
        public static void Initialize(string gameId, bool testMode) { }

        public static void Show(string placementId, ShowOptions showOptions) => showOptions?.resultCallback?.Invoke(result);

        // Test-only, not part of the Unity Ads API: what isSupported answers, until the game ends (Application.quitting).
        public static void SetSupportedForTest(bool isSupported)
        {
            Hook();
            supported = isSupported;
        }

        // Test-only, not part of the Unity Ads API: what Show answers, until the game ends (Application.quitting).
        public static void SetResultForTest(ShowResult showResult)
        {
            Hook();
            result = showResult;
        }

        static void Hook()
        {
            Application.quitting -= Forget;
            Application.quitting += Forget;
        }

        static void Forget()
        {
            supported = false;
            result = ShowResult.Failed;
        }
    }
}
