using UnityEngine;

/// <summary>
/// an ad source the ads manager asks for its ads
/// </summary>
public abstract class IAdsDataBase : MonoBehaviour
{
    /// <summary>
    /// the rewarded video of this source
    /// </summary>
    public abstract AdsData GetVideoData(int priority);

    /// <summary>
    /// the interstitial of this source
    /// </summary>
    public abstract AdsData GetInterstitalData(int priority);
}
