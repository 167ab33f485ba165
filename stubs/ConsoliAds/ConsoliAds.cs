// Stand-in for the ad service: shows nothing, each call is a log line.
using UnityEngine;

public class ConsoliAds
{
    public static ConsoliAds Instance = new ConsoliAds();
    public bool hideAds;
    public string moreFunPage = "https://example.com/more-games";

    public void HideBanner() { Debug.Log("Ads: banner hidden"); }
    public void ShowBanner(int placeIndex) { Debug.Log("Ads: banner " + placeIndex); }
    public void ShowInterstitial(int placeIndex) { Debug.Log("Ads: interstitial " + placeIndex); }
    public void LogScreen(string screen) { Debug.Log("Ads: screen " + screen); }
    public void LogEvent(string category, string action, string label, long value) { Debug.Log("Ads: event " + category + "/" + action + "/" + label + " " + value); }
    public string MoreFunURL() { return moreFunPage; }
}
