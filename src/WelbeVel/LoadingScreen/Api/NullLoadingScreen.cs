/*
 * Implements the loading screen contract without drawing anything: scene requests load either at
 * once or after an interstitial ad, and the show and hide methods do nothing. Init must run before
 * any load, since loading uses the injected handlers.
 */
using System;
using WelbeVel.Ads.Api;
using WelbeVel.Analytics.Api;

namespace WelbeVel.LoadingScreen.Api
{
    public class NullLoadingScreen : ILoadingScreen
    {
        private ISceneLoader _sceneLoader;
        private IAdHandler _adHandler;
        private IAnalyticsHandler _analyticsHandler;

        /// <summary>
        /// Always zero, as no progress is tracked.
        /// </summary>
        public float Progress { get { return 0; } }

        public void HideLoadingScreen()
        {
        }

        public void Init(ISceneLoader sceneLoader, IAdHandler adHandler, IAnalyticsHandler analyticsHandler)
        {
            _sceneLoader = sceneLoader;
            _adHandler = adHandler;
            _analyticsHandler = analyticsHandler;
        }

        public void LoadSceneAndShowLoadingScreen(string name, bool showAd)
        {
            // With showAd true the request goes through the ad path; otherwise the scene loads at
            // once.
            if (showAd)
                LoadSceneWithoutLoadingScreen(name);
            else
                LoadScene(name);
        }

        public void LoadSceneWithoutLoadingScreen(string name)
        {
            // The load waits for the ad to close or fail.
            _adHandler.ShowInterstitialAd(() => LoadScene(name), () => LoadScene(name));
        }

        private void LoadScene(string name)
        {
            // Each load is logged as a screen view under the scene name, then replaces the current
            // scene in Single mode.
            _analyticsHandler.LogScreen(name);
            _sceneLoader.LoadScene(name, LoadMode.Single);
        }

        public void ShowFakeLoadingScreen(float duration, bool showAd)
        {
        }

        public void ShowLoadingScreen()
        {
        }
    }
}
