/*
 * Contract for showing an interstitial ad, with callbacks for closing and failing.
 */
using System;

namespace WelbeVel.Ads.Api
{
    public interface IAdHandler
    {
        void ShowInterstitialAd(Action onClose, Action onFail);
    }
}
