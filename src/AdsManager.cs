using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// shows the ready ad of highest priority from the ad sources of the scene
/// </summary>
public class AdsManager : MonoBehaviour, IManageStart
{
    /// <summary>
    /// the priority given to the ad sources, 0 or less keeps them off
    /// </summary>
    public int SourcesPriority = 1;

    static List<AdsData> videos = new List<AdsData>();
    static List<AdsData> interstitials = new List<AdsData>();
    static System.Action reward;

    /// <summary>
    /// ask every ad source for its ads
    /// </summary>
    public void ManageStart()
    {
        videos.Clear();
        interstitials.Clear();

        foreach (var source in FindObjectsOfType<IAdsDataBase>(true))
        {
            videos.Add(source.GetVideoData(SourcesPriority));
            interstitials.Add(source.GetInterstitalData(SourcesPriority));
        }
    }

    public int Priority()
    {
        return 0;
    }

    static AdsData GetReady(List<AdsData> ads)
    {
        return ads.Where(ad => ad.isReady()).OrderByDescending(ad => ad.priority).FirstOrDefault();
    }

    /// <summary>
    /// show a rewarded video, the reward is given when it finishes
    /// </summary>
    public static void ShowRewardVideo(System.Action onReward)
    {
        var ad = GetReady(videos);

        if (ad == null)
            return;

        reward = onReward;
        ad.show();
    }

    /// <summary>
    /// the video was watched, give the reward once
    /// </summary>
    public static void OnRewardVideoFinish()
    {
        var onReward = reward;
        reward = null;

        if (onReward != null)
            onReward();
    }

    /// <summary>
    /// show an interstitial unless the player has no ads
    /// </summary>
    public static void ShowInterstitial()
    {
        if (PlayerPrefs.GetInt("noads") == 1)
            return;

        var ad = GetReady(interstitials);

        if (ad != null)
            ad.show();
    }

    /// <summary>
    /// no more interstitials
    /// </summary>
    public static void SetNoAds()
    {
        PlayerPrefs.SetInt("noads", 1);
    }
}
