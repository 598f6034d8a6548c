// Stand-in for the ad network: an interstitial is logged; a rewarded video is logged as played and then
// its reward callback is called.
using System;
using UnityEngine;

public static class CcClass
{
    public static void post_show_inter(int placement, long adId)
    {
        Debug.Log("Ad: interstitial shown (placement " + placement + ")");
    }

    public static void post_show_video(Action onRewarded, long adId)
    {
        Debug.Log("Ad: rewarded video played");
        onRewarded();
    }
}
