// Plain stand-in for the ConsoliAds ad service: prints each ad it is asked for and shows none
// while hideAds is set.
using System;

public class ConsoliAds
{
    static ConsoliAds instance;
    public static ConsoliAds Instance { get { return instance ?? (instance = new ConsoliAds()); } }

    /// <summary>Starts set; the main menu unhides ads for a player who has not paid.</summary>
    public bool hideAds = true;

    public void ShowBanner(int scene) { Show("banner", scene); }
    public void ShowInterstitial(int scene) { Show("interstitial", scene); }

    /// <summary>The app's store page.</summary>
    public string RateUsURL() { return "https://play.google.com/store/apps/details?id=com.example.drivinggame"; }

    void Show(string kind, int scene)
    {
        Console.WriteLine("ConsoliAds: " + kind + " " + scene + (hideAds ? " hidden" : " shown"));
    }
}
