using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad failed to load event arguments passed to error handlers for banner, interstitial and
    /// rewarded ad events.
    /// </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the error message text for the reason why the ad failed to load.
        /// </summary>
        public string Message { get; set; }
    }
}
