// Stand-in for the ad network, which can't run here: rewarded videos for RewardMenu and the
// interstitial handler that the loading screen calls. No ad is shown; each step is logged.
using System;
using UnityEngine;
using WelbeVel.Ads.Api;

public class VideoAdHandler
{
    public static VideoAdHandler Instance = new VideoAdHandler();
    internal bool videoLoaded;

    public bool IsRewardedVideoAvailable()
    {
        return videoLoaded;
    }

    // Uses the loaded video up and calls onComplete, as if it was watched to the end.
    public void ShowRewardVideo(Action onComplete)
    {
        if (!videoLoaded)
        {
            Debug.Log("Ads: no rewarded video loaded");
            return;
        }
        videoLoaded = false;
        Debug.Log("Ads: rewarded video watched");
        onComplete();
    }
}

public class CG_MediationHandler
{
    public static CG_MediationHandler Instance = new CG_MediationHandler();

    public void RequestRewardBasedVideo()
    {
        VideoAdHandler.Instance.videoLoaded = true;
        Debug.Log("Ads: rewarded video loaded");
    }
}

public class InterstitialAdHandler : IAdHandler
{
    public void ShowInterstitialAd(Action onClose, Action onFail)
    {
        Debug.Log("Ads: interstitial shown");
        onClose();
    }
}
