// Stand-in for the Audience Network SDK, not the SDK: a loaded interstitial is ready until shown,
// and a show prints one line. There is no device here, so the Android bridge gives the sizes of
// the AdUtilityBridge it derives from.
using System;

namespace AudienceNetwork
{
    public class InterstitialAd
    {
        readonly string placementId;
        bool loaded;

        public InterstitialAd(string placementId)
        {
            this.placementId = placementId;
        }

        public void Register(UnityEngine.GameObject gameObject)
        {
        }

        public void LoadAd()
        {
            loaded = true;
        }

        public bool Show()
        {
            if (!loaded)
            {
                return false;
            }
            loaded = false;
            Console.WriteLine("Audience Network shows " + placementId);
            return true;
        }
    }
}

namespace AudienceNetwork.Utility
{
    internal interface IAdUtilityBridge
    {
        double deviceWidth();
        double deviceHeight();
        double width();
        double height();
        double convert(double deviceSize);
        void prepare();
    }

    internal class AdUtilityBridgeAndroid : AdUtilityBridge
    {
    }
}
