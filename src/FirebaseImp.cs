using Firebase.Analytics;
using UnityEngine;

/// <summary>
/// firebase analytics
/// </summary>
public class FirebaseImp : MonoBehaviour
{
    public static FirebaseImp instance;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// log an event with one parameter
    /// </summary>
    public void LogEvent(string name, string parameter, double value)
    {
        FirebaseAnalytics.LogEvent(name, parameter, value);
    }
}
