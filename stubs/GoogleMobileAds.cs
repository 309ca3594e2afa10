// Stand-in for the Google Mobile Ads SDK, not the SDK: the members the game calls. No ad is
// fetched or drawn; the banner keeps whether it was loaded, and a show prints one line.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
        }
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class BannerView
    {
        readonly string adUnitId;
        public bool loaded;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public void Show()
        {
            Console.WriteLine("Google Mobile Ads shows banner " + adUnitId);
        }

        public void Hide()
        {
        }

        public void SetPosition(AdPosition position)
        {
        }
    }
}
