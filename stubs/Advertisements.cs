// Stand-in for the ad service (UnityEngine.Advertisements), not the service itself: no ads are
// fetched; it counts the ads shown and prints a line for each.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        internal static bool initialized;

        public static int shown { get; internal set; } // the host's part: ads shown so far

        public static void Initialize(string appId, bool testMode) => initialized = true;

        public static bool isReady() => initialized;

        public static void Show()
        {
            shown++;
            Console.WriteLine("[ad] an ad is shown");
        }
    }
}
