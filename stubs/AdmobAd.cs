// Stand-in for the AdMob plug-in's AdmobAd. No ad service is reached: a loaded interstitial is only
// remembered, and showing it writes a line.
using System;

public class AdmobAd
{
    static readonly AdmobAd instance = new AdmobAd();
    bool loaded;

    public static AdmobAd Instance() { return instance; }

    public void LoadInterstitialAd(bool isHidden) { loaded = true; }

    /// <summary>Shows the interstitial loaded before, if there is one.</summary>
    public void ShowInterstitialAd()
    {
        if (!loaded) return;
        loaded = false;
        Console.WriteLine("AdMob: interstitial shown");
    }
}
