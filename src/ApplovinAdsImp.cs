using System;
using UnityEngine;

public class ApplovinAdsImp : IAdsDataBase
{
    #region Action delay

    private Action actionA;
    private float actionAtime;
    private float actionAforceDelayTime;

    private Action actionB;
    private float actionBtime;
    private float actionBforceDelayTime;

    #endregion

    private void Start()
    {
        // The listener is set before preloading so that load results are received.
        AppLovin.SetUnityAdListener(name);

        CacheInter();
        CacheReward();
    }

    private void CacheInter()
    {
        var readyForInterstitialAd = AppLovin.HasPreloadedInterstitial();

        if (readyForInterstitialAd)
        {
            return;
        }

        AppLovin.PreloadInterstitial();
    }

    private void CacheReward()
    {
        var readyForRewardedVideoad = AppLovin.IsIncentInterstitialReady();

        if (readyForRewardedVideoad)
        {
            return;
        }

        AppLovin.LoadRewardedInterstitial();
    }

    public void ShowInterstitial()
    {
        var readyForInterstitialAd = AppLovin.HasPreloadedInterstitial();

        if (readyForInterstitialAd)
        {
            AppLovin.ShowInterstitial();
        }
    }

    public void ShowRewardVideo()
    {
        var readyForRewardedVideoad = AppLovin.IsIncentInterstitialReady();

        if (readyForRewardedVideoad)
        {
            AppLovin.ShowRewardedInterstitial();
        }
    }

    private void Update()
    {
        // A failed load is retried 120 s after the most recent failure, and never within 5 s of
        // the previous retry of the same kind; clearing the action allows one retry per failure.
        if (actionA != null && Time.time - actionAtime > 120 && Time.time - actionAforceDelayTime > 5)
        {
            actionA();
            actionA = null;
            actionAforceDelayTime = Time.time;
        }

        if (actionB != null && Time.time - actionBtime > 120 && Time.time - actionBforceDelayTime > 5)
        {
            actionB();
            actionB = null;
            actionBforceDelayTime = Time.time;
        }
    }

    private void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            // The rewarded video displayed successfully, and the user watched the video.
            // Grant the user with the reward
            AdsManager.OnRewardVideoFinish();
        }

        // Substring checks are not exclusive, so one event string can trigger several branches.
        if (ev.Contains("LOADINTERFAILED"))
        {
            // A repeated failure before the retry resets the timer, so the 120 s wait restarts.
            actionA = CacheInter;
            actionAtime = Time.time;
        }

        // A shown ad is used up once hidden, so the next one is loaded at once.
        if (ev.Contains("HIDDENINTER"))
        {
            CacheInter();
        }

        if (ev.Contains("LOADREWARDEDFAILED"))
        {
            actionB = CacheReward;
            actionBtime = Time.time;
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
            // A priority of zero or less makes this source never report ready.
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
