/*
 * Defines ad placement positions, a native ad template type and gender values for the ads API.
 */
using UnityEngine;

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
}
