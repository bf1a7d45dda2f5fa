/*
 * Contract for app-wide ad setup: initializing with an app id, setting the application's volume or
 * mute, and pausing the app on iOS backgrounding.
 */
using UnityEngine;

namespace GoogleMobileAds.Common
{
    public interface IMobileAdsClient
    {
        void Initialize(string appId);

        void SetApplicationVolume(float volume);

        void SetApplicationMuted(bool muted);

        void SetiOSAppPauseOnBackground(bool pause);
    }
}
