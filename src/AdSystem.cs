/*
 * Loads and shows Google Mobile Ads interstitial and rewarded video ads, with Unity Ads mediation
 * given GDPR consent. Init builds the ads, hooks their events and starts the first loads, and from
 * then on the ad events drive the rest. When a show is asked for before an ad is ready, a load is
 * started and a one-shot callback shows the ad once that load succeeds. Failed loads and closed
 * ads schedule another load after a short wait through a coroutine. Each ad has its own attempt
 * counter that stops the retries after a few tries and is reset by any successful load.
 */
using System;
using System.Collections;
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Api.Mediation.UnityAds;

public class AdSystem : SingletonMonoBehaviour<AdSystem> {
    /// <summary>
    /// The count is raised before this limit is checked. After a reset to 0, attempts 1 to 4 send a
    /// request and attempt 5 returns at once, so at most four requests go out until a load succeeds
    /// or a show resets the count.
    /// </summary>
    const int MaxAdReloadAttempts = 5;
    const float ReloadWaitingTime = 0.5f;

    InterstitialAd interstitialAd;
    /// <summary>
    /// One-shot action that the next successful interstitial load runs. It is set only when a show
    /// had to wait for loading.
    /// </summary>
    Action onInterstitialAdLoaded;
    int interstitialAdReloadAttempCount;

    RewardBasedVideoAd rewardBasedVideoAd;
    Action onRewardBasedVideoAdLoaded;
    /// <summary>
    /// These stay stored until the next ShowRewardedVideo replaces them, and the reward and close
    /// events read whatever is stored when they fire.
    /// </summary>
    Action onRewardedVideoCompleted;
    Action onRewardedVideoHidden;
    int rewardBasedVideoReloadAttempCount;

    public void Init(string id) {
        MobileAds.Initialize(id);
        UnityAds.SetGDPRConsentMetaData(true);

        // Each Init builds a new interstitial with its own handlers, unlike the shared rewarded ad
        // below.
        interstitialAd = new InterstitialAd(Config.Instance.AdSystemInterstitialID);
        interstitialAd.OnAdLoaded += OnInstertitialAdLoaded;
        interstitialAd.OnAdFailedToLoad += OnInstertitialAdFailedToLoad;
        interstitialAd.OnAdClosed += OnInterstitialAdClosed;
        LoadInterstitialAd();

        rewardBasedVideoAd = RewardBasedVideoAd.Instance;
        // The rewarded video ad is shared: a second Init (trying again after no connection) must not add its handlers twice.
        rewardBasedVideoAd.OnAdLoaded -= OnRewardBasedAdLoaded;
        rewardBasedVideoAd.OnAdFailedToLoad -= OnRewardBasedAdFailedToLoad;
        rewardBasedVideoAd.OnAdRewarded -= OnRewardBasedAdRewarded;
        rewardBasedVideoAd.OnAdClosed -= OnRewardBasedAdClosed;
        rewardBasedVideoAd.OnAdLoaded += OnRewardBasedAdLoaded;
        rewardBasedVideoAd.OnAdFailedToLoad += OnRewardBasedAdFailedToLoad;
        rewardBasedVideoAd.OnAdRewarded += OnRewardBasedAdRewarded;
        rewardBasedVideoAd.OnAdClosed += OnRewardBasedAdClosed;
        LoadRewardedBasedAd();
    }
    
    public void ShowBanner() {

    }

    public void HideBanner() {

    }

    public void ShowInterstitialVideo() {
        if (interstitialAd.IsLoaded() == true) {
            interstitialAd.Show();
        }
        else {
            // Resetting the count gives this on-demand load a full set of attempts, even if
            // background retries had used them up.
            interstitialAdReloadAttempCount = 0;
            LoadInterstitialAd();
            // Show runs from OnInstertitialAdLoaded once this load succeeds. If every attempt
            // fails, it never runs.
            onInterstitialAdLoaded = interstitialAd.Show;
        }
    }

    public void ShowRewardedVideo(Action onRewardedVideoCompleted, Action onRewardedVideoHidden = null) {
        // The callbacks are stored before Show so that the events raised by this showing find
        // them.
        this.onRewardedVideoCompleted = onRewardedVideoCompleted;
        this.onRewardedVideoHidden = onRewardedVideoHidden;
        if (rewardBasedVideoAd.IsLoaded() == true) {
            rewardBasedVideoAd.Show();
        }
        else {
            rewardBasedVideoReloadAttempCount = 0;
            LoadRewardedBasedAd();
            onRewardBasedVideoAdLoaded = rewardBasedVideoAd.Show;
        }
    }

    void LoadInterstitialAd() {
        interstitialAdReloadAttempCount++;
        if (interstitialAdReloadAttempCount >= MaxAdReloadAttempts) {
            return;
        }
        AdRequest adRequest;
        // An empty test device ID in Config gives a normal request. Otherwise the request marks
        // this device as a test device.
        if (string.IsNullOrEmpty(Config.Instance.adSystemTestDeviceID) == true) {
            adRequest = new AdRequest.Builder().Build();
        }
        else {
            adRequest = new AdRequest.Builder()
                .AddTestDevice(Config.Instance.adSystemTestDeviceID)
                .Build();
        }
        interstitialAd.LoadAd(adRequest);
    }

    void OnInstertitialAdLoaded(object sender, EventArgs args) {
        if (onInterstitialAdLoaded != null) {
            onInterstitialAdLoaded();
        }
        // The action is cleared after it runs, so later background loads, such as the reload after
        // a close, do not show the ad by themselves.
        onInterstitialAdLoaded = null;
        interstitialAdReloadAttempCount = 0;
    }

    void OnInstertitialAdFailedToLoad(object sender, EventArgs args) {
        Debug.LogException(new Exception(args.ToString()));
        StartCoroutine(WaitForReloadRoutine(LoadInterstitialAd));
    }

    /// <summary>
    /// Preloads the next interstitial so that a later show can play at once.
    /// </summary>
    void OnInterstitialAdClosed(object sender, EventArgs args) {
        StartCoroutine(WaitForReloadRoutine(LoadInterstitialAd));
    }

    void LoadRewardedBasedAd() {
        rewardBasedVideoReloadAttempCount++;
        if (rewardBasedVideoReloadAttempCount >= MaxAdReloadAttempts) {
            return;
        }
        rewardBasedVideoAd = RewardBasedVideoAd.Instance;
        AdRequest adRequest;
        if (string.IsNullOrEmpty(Config.Instance.adSystemTestDeviceID) == true) {
            adRequest = new AdRequest.Builder().Build();
        }
        else {
            adRequest = new AdRequest.Builder()
                .AddTestDevice(Config.Instance.adSystemTestDeviceID)
                .Build();
        }
        // The rewarded ad gets its ad unit ID with each request, while the interstitial got its ID
        // when it was built.
        rewardBasedVideoAd.LoadAd(adRequest, Config.Instance.AdSystemRewardedID);
    }

    void OnRewardBasedAdLoaded(object sender, EventArgs args) {
        if (onRewardBasedVideoAdLoaded != null) {
            onRewardBasedVideoAdLoaded();
        }
        onRewardBasedVideoAdLoaded = null;
        rewardBasedVideoReloadAttempCount = 0;
    }

    void OnRewardBasedAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) {
        Debug.LogException(new Exception(args.Message));
        StartCoroutine(WaitForReloadRoutine(LoadRewardedBasedAd));
    }

    void OnRewardBasedAdRewarded(object sender, Reward args) {
        if (onRewardedVideoCompleted != null) {
            // The completion callback runs 0.1 s after the reward event, through
            // OnRewardedVideoCompletedRoutine.
            StartCoroutine(OnRewardedVideoCompletedRoutine());
        }
        StartCoroutine(WaitForReloadRoutine(LoadRewardedBasedAd));
    }

    void OnRewardBasedAdClosed(object sender, EventArgs args) {
        if (onRewardedVideoHidden != null) {
            onRewardedVideoHidden();
        }
        StartCoroutine(WaitForReloadRoutine(LoadRewardedBasedAd));
    }

    /// <summary>
    /// Waits ReloadWaitingTime, 0.5 s, and then runs the given load. The load itself enforces the
    /// attempt limit.
    /// </summary>
    IEnumerator WaitForReloadRoutine(Action reload) {
        yield return new WaitForSeconds(ReloadWaitingTime);
        reload();
    }
    

    IEnumerator OnRewardedVideoCompletedRoutine() {
        yield return new WaitForSeconds(0.1f);
        onRewardedVideoCompleted();
    }
}
