// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad service is reached and no ad
// is loaded or shown; the consent request answers at once that no consent is required.
using System;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public static class ConsentInformation
    {
        public static void RequestRequiresConsent(Action<bool> onAnswer) => onAnswer(false);
    }

    public enum AdPosition { Top }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
        public static readonly AdSize MediumRectangle = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public Builder AddExtra(string key, string value) => this;

            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public BannerView(string adUnitId, AdSize adSize, int x, int y) { }

        public void LoadAd(AdRequest request) { }
        public void Show() { }
        public void Hide() { }
        public void Destroy() { }
    }
}
