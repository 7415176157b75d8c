/*
 * Checks the countdown scene "start", which a boot with firstStart set opens. It covers the
 * progress and timer texts, the interstitial and the move to the menu, the Remove Ads button, and
 * the splash tweens. Countdown() boots with firstStart and tutorialComplete set, so each test
 * begins on that scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SplashTests
{
    static void Countdown() => Play.Boot(() => { PlayerPrefs.SetInt("firstStart", 1); PlayerPrefs.SetInt("tutorialComplete", 1); });

    [Fact]
    public void TheCountdownShowsProgressThenTheInterstitialAndTheMenu()
    {
        Countdown();
        // After Escape and ten seconds the fill sits between 0.4 and 0.5, a bit under half of the
        // countdown.
        Play.Do("key Escape", "wait 10");
        float progress = Play.Get<Image>("Progress").fillAmount;
        Assert.InRange(progress, 0.4f, 0.5f);
        // Both texts are derived from the fill. At 0.45 they read "LOADING 45%" and a timer of 20
        // - 9 = 11.
        Assert.Equal("LOADING " + (int)(progress * 100) + "%", Play.Get<Text>("ProgressText").text);
        Assert.Equal("Application will be launched in " + (20 - (int)(progress * 20)), Play.Get<Text>("Timer").text);
        Assert.False(Play.Logged("Interstitial shown"));
        // Eight more seconds end the countdown: the interstitial shows and the menu loads, with no
        // exception logged.
        Play.Do("wait 8");
        Assert.True(Play.Logged("Interstitial shown"));
        Assert.Equal("menu", Play.Scene);
        Assert.DoesNotContain(Play.Log, l => l.type == LogType.Exception);
    }

    [Fact]
    public void RemoveAdsStartsThePurchaseOrShowsTheNoInternetMessage()
    {
        Countdown();
        // Offline, the purchase never starts: the scene stays on start and the message shows.
        Play.Do("internet off", "click RemoveAds");
        Assert.Equal("start", Play.Scene);
        Assert.True(Play.Find("NoInternet").activeSelf);

        Countdown();
        // Online, the click starts a purchase that fails, and the countdown hands over to the
        // menu.
        Play.Do("click RemoveAds", "wait 0.2");
        Assert.Equal("menu", Play.Scene);
        Assert.True(Play.Logged("Purchase failed: No Ads"));
    }

    [Fact]
    public void SplashTweensRunAndEndOnTheirTargets()
    {
        Countdown();
        var beggar = Play.Get<BeggarAnimation>("Beggar");
        var image = beggar.GetComponent<Image>();
        var frames = new List<int>();
        var heights = new List<float>();
        var scales = new List<float>();
        var angles = new HashSet<float>();
        // Steps 300 frames. Every scale is kept, but loader angles only for the first 45 frames.
        // Beggar frame indices and Elem0 heights are kept only when they change, so those lists
        // hold sequences of distinct values.
        for (int k = 0; k < 300; k++)
        {
            Host.Frame();
            scales.Add(Play.Find("RemoveAds").transform.localScale.x);
            if (k < 45) angles.Add(Play.Find("Loader").transform.localEulerAngles.z);
            int frame = System.Array.IndexOf(beggar.images, image.sprite);
            if (frames.Count == 0 || frames[frames.Count - 1] != frame) frames.Add(frame);
            float y = Play.Find("Elem0").transform.localPosition.y;
            if (heights.Count == 0 || heights[heights.Count - 1] != y) heights.Add(y);
        }
        // The beggar sprites run 0 to 3 and back, then repeat.
        Assert.Equal(new[] { 0, 1, 2, 3, 2, 1, 0, 1, 2, 3 }, frames.Take(10));
        Assert.Equal(50f, heights.Max());
        // Ten distinct angles in 45 frames means the loader holds some angles for several frames.
        Assert.Equal(10, angles.Count);
        // Scale peaks at 1.1 to three decimals and later returns to 1; Elem0 rises to 50 and later
        // drops back to 0.
        Assert.Equal(1.1f, scales.Max(), 3);
        Assert.Contains(1f, scales.Skip(scales.IndexOf(scales.Max())));
        Assert.Contains(0f, heights.Skip(heights.IndexOf(50f)));
        // Car, Roll1 and Effect must have reached their end values by frame 300.
        Assert.Equal(new Vector3(2f, 2.8f, -1.15f), Play.Find("Car").transform.localPosition);
        Assert.Equal(new Vector3(0, -90, 0), Play.Find("Roll1").transform.localEulerAngles);
        Assert.InRange(Play.Get<Image>("Effect").color.a, 0.75f, 1f);
    }
}
