/*
 * Tests scene switching through the loading screen, reading the active scene name and the lines
 * gathered in Debug.logged. xUnit builds a new instance for each test, so the constructor runs
 * every time. It clears PlayerPrefs, returns to the Start scene and re-initialises the shared
 * loading screen with fresh loader, ad and analytics handlers. It then empties the log so setup
 * lines never count.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using WelbeVel.Ads.Api;
using WelbeVel.LoadingScreen;
using WelbeVel.LoadingScreen.Api;
using Xunit;

public class SceneTests
{
    NullLoadingScreen loading = new NullLoadingScreen();

    public SceneTests()
    {
        PlayerPrefs.DeleteAll();
        SceneManager.LoadScene("Start");
        loading.Init(new SceneLoader(), new InterstitialAdHandler(), new AnalyticsHandler());
        Debug.logged.Clear();
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void LoadingScreenShowsAnAdOnlyWhenAsked(bool showAd)
    {
        loading.LoadSceneAndShowLoadingScreen("Menu", showAd);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Contains("Analytics: screen Menu", Debug.logged);
        // The interstitial line must appear exactly when showAd is true, so one case proves the ad
        // path and the other proves it is skipped.
        Assert.Equal(showAd, Debug.logged.Contains("Ads: interstitial shown"));
    }

    /// <summary>
    /// Stores only the failure callback and calls neither, letting the test decide when the ad
    /// ends.
    /// </summary>
    class HeldAd : IAdHandler
    {
        public Action onFail;
        public void ShowInterstitialAd(Action onClose, Action onFail) { this.onFail = onFail; }
    }

    [Fact]
    public void TheLoadWaitsForTheAdToCloseOrFail()
    {
        HeldAd ad = new HeldAd();
        loading.Init(new SceneLoader(), ad, new AnalyticsHandler());
        loading.LoadSceneWithoutLoadingScreen("Game");
        // While the ad is held the scene is still Start, which shows the load waits for a
        // callback.
        Assert.Equal("Start", SceneManager.GetActiveScene().name);
        // Firing the stored failure callback releases the deferred load.
        ad.onFail();
        Assert.Equal("Game", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SwitchSceneLoadsTheNamedScene()
    {
        SwitchSceneOld scenes = new GameObject("Scenes").AddComponent<SwitchSceneOld>();
        scenes.LoadLevel("Salon");
        Assert.Equal("Salon", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MoreGamesOpensTheStudioPage()
    {
        new GameObject("More").AddComponent<MoreGamesManager>().MoreBtnClickFun();
        Assert.Equal("https://play.google.com/store/apps/developer?id=Sample Studio", Application.openedURL);
    }
}
