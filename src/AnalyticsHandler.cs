using UnityEngine;

/// <summary>
/// analytics settings
/// </summary>
public class AnalyticsHandler : MonoBehaviour
{
    public static AnalyticsHandler instance;

    /// <summary>
    /// in app purchases are on unless the scene turns them off
    /// </summary>
    public bool IAPActive = true;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// are in app purchases on
    /// </summary>
    public bool IsIAPActive()
    {
        return IAPActive;
    }
}
