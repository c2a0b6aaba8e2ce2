// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements). No ad service is reached: the platform
// is not supported here and no ad is ever ready.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static bool isSupported { get { return false; } }
        public static void Initialize(string appId, bool testMode) { Console.WriteLine("Unity Ads: initialized " + appId); }
        public static bool isReady() { return false; }
        public static void Show() { Console.WriteLine("Unity Ads: ad shown"); }
    }
}
