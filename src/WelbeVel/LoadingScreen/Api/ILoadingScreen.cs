/*
 * Contract for a loading screen; Init hands it the scene loader, ad handler and analytics handler,
 * and the host calls Init right after creating it.
 */
using WelbeVel.Ads.Api;
using WelbeVel.Analytics.Api;

namespace WelbeVel.LoadingScreen.Api
{
    public interface ILoadingScreen
    {
        float Progress { get; }
        void HideLoadingScreen();
        void Init(ISceneLoader sceneLoader, IAdHandler adHandler, IAnalyticsHandler analyticsHandler);
        void LoadSceneAndShowLoadingScreen(string name, bool showAd);
        void LoadSceneWithoutLoadingScreen(string name);
        void ShowFakeLoadingScreen(float duration, bool showAd);
        void ShowLoadingScreen();
    }
}
