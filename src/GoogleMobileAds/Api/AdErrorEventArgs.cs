using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad error event arguments passed to error handlers for banner, interstitial and rewarded ad
    /// events.
    /// </summary>
    public class AdErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the message for the error that occurred.
        /// </summary>
        public string Message { get; set; }
    }
}
