// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no ad service is reached and no ad
// is shown. Banners only keep whether they are loaded and shown; the consent request answers at once
// that no consent is required.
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

    public enum AdPosition { Top, Bottom }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize(0, 50);
        public static readonly AdSize MediumRectangle = new AdSize(300, 250);

        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
    }

    public class AdRequest
    {
        public bool NonPersonalized { get; private set; }

        public class Builder
        {
            private readonly AdRequest request = new AdRequest();

            public Builder AddExtra(string key, string value)
            {
                if (key == "npa") request.NonPersonalized = value == "1";
                return this;
            }

            public AdRequest Build() => request;
        }
    }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public BannerView(string adUnitId, AdSize adSize, int x, int y) { }

        public bool IsLoaded { get; private set; }
        public bool IsShown { get; private set; }

        public void LoadAd(AdRequest request) => IsLoaded = true;
        public void Show() => IsShown = IsLoaded;
        public void Hide() => IsShown = false;
        public void Destroy() => IsShown = IsLoaded = false;
    }
}
