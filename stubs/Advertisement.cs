// Stand-in for the ad service: ready once initialised; an interstitial shown is printed.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId)
        {
            initialized = true;
            Console.WriteLine("ad: init " + gameId);
        }

        public static bool IsReady() => initialized;

        public static void Show() => Console.WriteLine("ad: interstitial");
    }
}
