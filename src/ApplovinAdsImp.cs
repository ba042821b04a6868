/*
 * Wraps the AppLovin plugin as an ad source: it preloads an interstitial and a rewarded ad, shows
 * each only when ready, and reloads each after it is hidden. Plugin event strings drive the reward
 * payout and reloads. A failed load is queued and retried later from the per-frame check, with
 * separate timers for each ad kind.
 */
using System;
using UnityEngine;

public class ApplovinAdsImp : IAdsDataBase
{
    #region Action delay

    /// <summary>
    /// Pending reload for a failed interstitial load. The event handler sets it, and Update runs
    /// and clears it.
    /// </summary>
    private Action interRetry;
    private float interRetryTime;
    private float interRetryForceDelayTime;

    private Action rewardRetry;
    private float rewardRetryTime;
    private float rewardRetryForceDelayTime;

    #endregion

    private void Start()
    {
        // Registers this object by its name as the listener, so plugin events reach
        // onAppLovinEventReceived.
        AppLovin.SetUnityAdListener(name);

        CacheInter();
        CacheReward();
    }

    private void CacheInter()
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            return;
        }

        AppLovin.PreloadInterstitial();
    }

    private void CacheReward()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            return;
        }

        AppLovin.LoadRewardedInterstitial();
    }

    public void ShowInterstitial()
    {
        if (AppLovin.HasPreloadedInterstitial())
        {
            AppLovin.ShowInterstitial();
        }
    }

    public void ShowRewardVideo()
    {
        if (AppLovin.IsIncentInterstitialReady())
        {
            AppLovin.ShowRewardedInterstitial();
        }
    }

    private void Update()
    {
        // Fires only 120 s after the failure and 5 s after the last retry. For example, a failure
        // at t=10 retries on the first frame past t=130. Clearing the action means one retry per
        // failure.
        if (interRetry != null && Time.time - interRetryTime > 120 && Time.time - interRetryForceDelayTime > 5)
        {
            interRetry();
            interRetry = null;
            interRetryForceDelayTime = Time.time;
        }

        if (rewardRetry != null && Time.time - rewardRetryTime > 120 && Time.time - rewardRetryForceDelayTime > 5)
        {
            rewardRetry();
            rewardRetry = null;
            rewardRetryForceDelayTime = Time.time;
        }
    }

    private void onAppLovinEventReceived(string ev)
    {
        // Each check is an independent substring match, so one event string can trigger more than
        // one branch.
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            // The rewarded video displayed successfully, and the user watched the video.
            // Grant the user with the reward
            AdsManager.OnRewardVideoFinish();
        }

        if (ev.Contains("LOADINTERFAILED"))
        {
            interRetry = CacheInter;
            interRetryTime = Time.time;
        }

        if (ev.Contains("HIDDENINTER"))
        {
            CacheInter();
        }

        if (ev.Contains("LOADREWARDEDFAILED"))
        {
            rewardRetry = CacheReward;
            rewardRetryTime = Time.time;
        }

        if (ev.Contains("HIDDENREWARDED"))
        {
            CacheReward();
        }
    }

    public override AdsData GetVideoData(int priority)
    {
        return new AdsData(priority, ShowRewardVideo, () =>
        {
            // A priority of zero or less keeps this source unavailable whatever the plugin
            // reports.
            return priority > 0 && AppLovin.IsIncentInterstitialReady();
        });
    }

    public override AdsData GetInterstitalData(int priority)
    {
        return new AdsData(priority, ShowInterstitial, () =>
        {
            return priority > 0 && AppLovin.HasPreloadedInterstitial();
        });
    }
}
