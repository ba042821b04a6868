/*
 * tests of the ad layer, run on the first scene that SceneTest boots. They check that a rewarded
 * video pays its callback, that an interstitial load is retried after a failure event, and how ad
 * sources are chosen by priority. ProbeAds is an extra ad source: the test sets its priority, and
 * it counts how often it is shown.
 */
using UnityEngine;
using Xunit;

public class AdsTests : SceneTest
{
    /// <summary>
    /// an ad source that is always ready and counts its shows in shown; both ad kinds return the
    /// same data, so video and interstitial picks see one priority.
    /// </summary>
    public class ProbeAds : IAdsDataBase
    {
        public int priority, shown;

        public override AdsData GetVideoData(int sourcePriority)
        {
            return new AdsData(priority, () => shown++, () => true);
        }

        public override AdsData GetInterstitalData(int sourcePriority)
        {
            return GetVideoData(sourcePriority);
        }
    }

    /// <summary>
    /// looked up on every access, so it finds the component in whatever scene is loaded at the
    /// time.
    /// </summary>
    ApplovinAdsImp ads
    {
        get { return GameObject.Find("Ads").GetComponent<ApplovinAdsImp>(); }
    }

    [Fact]
    public void RewardedVideoGivesTheKeptRewardOnceAndReloads()
    {
        int rewards = 0;

        AdsManager.ShowRewardVideo(() => rewards++);
        // finishing the video is what pays the reward; exactly one payment is expected, and the
        // next rewarded video must already be loaded.
        AdsManager.OnRewardVideoFinish();

        Assert.Equal(1, rewards);
        Assert.Contains("rewarded video shown", log.ToString());
        Assert.True(AppLovin.IsIncentInterstitialReady());
    }

    [Fact]
    public void FailedLoadIsRetried120SecondsAfterTheLatestFailure()
    {
        AppLovin.FailLoads = true;
        ads.ShowInterstitial();
        Run(60);
        // the failure event comes 60 seconds in, and FailLoads is cleared only after it so the
        // retry can succeed; the retry is timed from this event, so nothing is preloaded at 110
        // more seconds but it is by 130.
        ads.gameObject.SendMessage("onAppLovinEventReceived", "LOADINTERFAILED");
        AppLovin.FailLoads = false;

        Run(110);
        Assert.False(AppLovin.HasPreloadedInterstitial());
        Run(20);
        Assert.True(AppLovin.HasPreloadedInterstitial());
    }

    [Fact]
    public void HighestReadyPriorityIsShownAndPriorityZeroNeverIs()
    {
        Assert.False(ads.GetVideoData(0).isReady());
        Assert.False(ads.GetInterstitalData(0).isReady());
        Assert.True(ads.GetInterstitalData(1).isReady());
        var low = new GameObject("Low").AddComponent<ProbeAds>();
        low.priority = 2;
        var high = new GameObject("High").AddComponent<ProbeAds>();
        high.priority = 5;
        // rerun so the two probe sources created above are picked up.
        ProjectSelector.instance.GetComponent<BaseGameConfig>().SetUpConfig();

        AdsManager.ShowInterstitial();
        // after SetNoAds the second call must show nothing: high stays at one show, and the
        // built-in interstitial message never appears.
        AdsManager.SetNoAds();
        AdsManager.ShowInterstitial();

        Assert.Equal(1, high.shown);
        Assert.Equal(0, low.shown);
        Assert.DoesNotContain("interstitial shown", log.ToString());
    }
}
