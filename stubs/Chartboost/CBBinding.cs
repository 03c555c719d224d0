// Stand-in for the Chartboost ads plug-in: each call is traced; no ad network is contacted and
// no ad is shown.
using System;

namespace Chartboost
{
    public static class CBBinding
    {
        public static void init(string appId, string appSignature) => Console.WriteLine($"[ads] init {appId}");
        public static void pause(bool paused) => Console.WriteLine($"[ads] pause {paused}");
        public static void destroy() => Console.WriteLine("[ads] destroy");
        public static void cacheInterstitial(string location) => Console.WriteLine($"[ads] cacheInterstitial {location}");
        public static void showInterstitial(string location) => Console.WriteLine($"[ads] showInterstitial {location}");
    }
}
