// Stand-in for the Google Mobile Ads (AdMob) Unity plug-in: a plain ad stand-in. A load succeeds on the next
// frame, Show of an interstitial closes it, Show of a rewarded video rewards and then closes it.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) => Debug.Log("Ads initialised for " + appId);
    }

    public class AdRequest
    {
        public class Builder
        {
            /// <summary>
            /// The device id is ignored here, while the plug-in marks that device to receive test
            /// ads.
            /// </summary>
            public Builder AddTestDevice(string deviceId) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class Reward : EventArgs { }

    public abstract class FullScreenAd
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded = delegate { };
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad = delegate { };
        public event EventHandler<EventArgs> OnAdClosed = delegate { };

        public bool IsLoaded() => loaded;

        protected void Load() => PlayerLoop.NextFrame(() =>
        {
            loaded = true;
            OnAdLoaded(this, EventArgs.Empty);
        });

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            Debug.Log(GetType().Name + " shown");
            Watched();
            OnAdClosed(this, EventArgs.Empty);
        }

        protected virtual void Watched() { }
    }

    public class InterstitialAd : FullScreenAd
    {
        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => Load();
    }

    public class RewardBasedVideoAd : FullScreenAd
    {
        public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();

        public event EventHandler<Reward> OnAdRewarded = delegate { };

        public void LoadAd(AdRequest request, string adUnitId) => Load();

        protected override void Watched() => OnAdRewarded(this, new Reward());
    }
}

namespace GoogleMobileAds.Api.Mediation.UnityAds
{
    public static class UnityAds
    {
        /// <summary>
        /// Does nothing here, while the Unity Ads mediation adapter passes the consent on to Unity
        /// Ads.
        /// </summary>
        public static void SetGDPRConsentMetaData(bool consent) { }
    }
}
