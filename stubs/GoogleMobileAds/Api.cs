/*
 * Stand-in for the mobile ads SDK's request and event types (the SDK can't be had here): a plain
 * request, and the event arguments of a failed load and of a loaded custom native ad.
 */
using System;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
        public ICustomNativeTemplateClient nativeAdClient;
    }
}
