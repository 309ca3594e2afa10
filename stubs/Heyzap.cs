// Stand-in for the Heyzap ads SDK, not the SDK: a fetched interstitial is available until shown,
// and a show prints one line.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public static void Start(string publisherId, int options)
        {
        }
    }

    public static class HZInterstitialAd
    {
        static bool fetched;

        public static void Fetch()
        {
            fetched = true;
        }

        public static bool IsAvailable()
        {
            return fetched;
        }

        public static void Show()
        {
            fetched = false;
            Console.WriteLine("Heyzap shows interstitial");
        }
    }
}
