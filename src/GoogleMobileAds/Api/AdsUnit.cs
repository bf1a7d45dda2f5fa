/*
 * Defines ad placement positions, a native ad template type and gender values for the ads API, and
 * AdsUnit, which loads an ad at game over and records its impression once it has loaded.
 */
using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center
    }
    public enum NativeAdType
    {
        CustomTemplate,
    }
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public class AdsUnit : MonoBehaviour
    {
        public void GameOverAds()
        {
            IAdLoaderClient adLoader = new AdLoaderClient();
            adLoader.OnCustomNativeTemplateAdLoaded += HandleCustomNativeAdLoaded;
            adLoader.LoadAd(new AdRequest());
        }

        void HandleCustomNativeAdLoaded(object sender, CustomNativeEventArgs args)
        {
            args.nativeAdClient.RecordImpression();
        }
    }
}
