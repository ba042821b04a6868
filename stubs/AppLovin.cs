// stand-in for the AppLovin ad network SDK, not rebuilt: plain, in memory; loads succeed unless a
// test sets FailLoads, and its events reach the listener object through SendMessage as the SDK's do
using System;
using UnityEngine;

public static class AppLovin
{
    /// <summary>
    /// set by a test to make every load fail
    /// </summary>
    public static bool FailLoads;

    static string listener;
    static bool interstitial, rewarded;

    public static void SetUnityAdListener(string gameObjectName)
    {
        listener = gameObjectName;
    }

    public static bool HasPreloadedInterstitial()
    {
        return interstitial;
    }

    public static bool IsIncentInterstitialReady()
    {
        return rewarded;
    }

    public static void PreloadInterstitial()
    {
        interstitial = !FailLoads;
        if (FailLoads)
            Send("LOADINTERFAILED");
    }

    public static void LoadRewardedInterstitial()
    {
        rewarded = !FailLoads;
        if (FailLoads)
            Send("LOADREWARDEDFAILED");
    }

    public static void ShowInterstitial()
    {
        Console.WriteLine("AppLovin: interstitial shown");
        interstitial = false;
        Send("HIDDENINTER");
    }

    public static void ShowRewardedInterstitial()
    {
        Console.WriteLine("AppLovin: rewarded video shown");
        rewarded = false;
        Send("REWARDAPPROVEDINFO");
        Send("HIDDENREWARDED");
    }

    static void Send(string ev)
    {
        GameObject.Find(listener).SendMessage("onAppLovinEventReceived", ev);
    }
}
