// Stand-in for the ConsoliAds ad SDK: it shows no ad, it only records which interstitial was asked for.
using UnityEngine;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();
    /// <summary>The index of the last interstitial asked for, 0 before any.</summary>
    public int requested;

    public void ShowInterstitial(int index)
    {
        requested = index;
        Debug.Log("ad stand-in: interstitial " + index + " asked for");
    }
}
