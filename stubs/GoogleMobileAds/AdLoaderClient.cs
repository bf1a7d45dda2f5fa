/*
 * Stand-in for the mobile ads SDK's ad loader: it never calls out, charges or tracks. LoadAd answers
 * at once with a blank native ad whose impression only prints a line, and no load ever fails.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    public class AdLoaderClient : IAdLoaderClient
    {
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad { add { } remove { } }

        public event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        public void LoadAd(AdRequest request)
        {
            OnCustomNativeTemplateAdLoaded?.Invoke(this, new CustomNativeEventArgs { nativeAdClient = new BlankNativeAd() });
        }
    }

    class BlankNativeAd : ICustomNativeTemplateClient
    {
        public string GetTemplateId() => "";

        public byte[] GetImageByteArray(string key) => new byte[0];

        public List<string> GetAvailableAssetNames() => new List<string>();

        public string GetText(string key) => "";

        public void PerformClick(string assetName)
        {
        }

        public void RecordImpression() => Console.WriteLine("ad impression");
    }
}
