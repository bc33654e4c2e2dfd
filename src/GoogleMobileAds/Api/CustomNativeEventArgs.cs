/*
 * Carries a custom native template ad to event handlers.
 */
using System;

namespace GoogleMobileAds.Api
{
    using UnityEngine;

    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeTemplateAd nativeAd { get; set; }
    }
}
