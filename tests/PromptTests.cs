/*
 * Drives two prompt scenarios through Play: a won level, and focus loss on the menu. Each test
 * boots a fresh player and issues text commands. It then reads scene objects, the captured log and
 * redirected console output to check what the prompt window shows and what its buttons trigger.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromptTests
{
    [Fact]
    public void AfterAWinThePromptShowsAndCloseShowsTheInterstitialAndRestartsTheTimer()
    {
        // Level2 needs level 1 done, and Play.Level waits out the run animation so that taps
        // register.
        Play.Level("Level2", 1);
        // The tool clicks and four taps on the top-left two-by-two cells are the winning moves;
        // Tap(1,1), for example, sends "tap Grid 15 85". The final wait gives the prompt time to
        // appear.
        Play.Do("click Top", Play.Tap(0, 0), Play.Tap(1, 1), "click Right", Play.Tap(0, 1), "click Left", Play.Tap(1, 0), "wait 1");
        var window = Play.Find("PromptWindow");
        var removeAds = Play.Find("PromptRemoveAds").transform;
        var scales = new HashSet<float>();
        // Seventy single frames sample the pulsing remove-ads button. The set keeps each distinct
        // x scale, so both ends of the pulse, 1 and 1.1, can be checked.
        for (int k = 0; k < 70; k++) { Host.Frame(); scales.Add(removeAds.localScale.x); }
        Assert.Contains(1.1f, scales);
        Assert.Contains(1f, scales);
        Assert.Equal("Cancel", Play.Find("PromptClose").GetComponentInChildren<Text>().text);
        // The short wait gives the labels a chance to pick up the new language before they are
        // read.
        Words.SetLocalization("RU");
        Play.Do("wait 0.1");
        Assert.Equal("Отмена", Play.Find("PromptClose").GetComponentInChildren<Text>().text);
        Assert.Equal("Убрать Рекламу", removeAds.GetComponentInChildren<Text>().text);
        // Escape closes the prompt and stays in the level scene. It also shows the interstitial,
        // which leaves the interstitial timer not ready.
        Play.Do("key Escape");
        Assert.False(window.activeSelf);
        Assert.Equal("scene", Play.Scene);
        Assert.True(Play.Logged("Interstitial shown"));
        Assert.False(InterstitialContainer_Timer.Instance.IsReady);
        // With the timer just restarted, a focus loss must leave the prompt closed.
        Play.Do("focus off");
        Assert.False(window.activeSelf);
    }

    [Fact]
    public void FocusLossPausesAndShowsThePromptWhoseButtonsWork()
    {
        Play.Menu();
        int pauses = 0;
        // Counts pause notifications through the manager's event; the handler is removed straight
        // after, so later steps are not counted.
        ApplicationPauseManager.PauseActive count = () => pauses++;
        ApplicationPauseManager.pauseActive += count;
        Play.Do("focus off");
        ApplicationPauseManager.pauseActive -= count;
        Assert.Equal(1, pauses);
        // The first focus loss right after boot pauses once but opens no prompt; after two seconds
        // a focus loss does.
        Assert.Null(Play.Find("PromptWindow"));

        Play.Do("wait 2", "focus off");
        var output = new StringWriter();
        var console = Console.Out;
        // Console output is captured around the click to catch the OpenURL line, then restored for
        // later tests.
        Console.SetOut(output);
        Play.Do("click PromptGetPro");
        Console.SetOut(console);
        Assert.Contains("OpenURL itms-apps://itunes.apple.com/app/id0000000000", output.ToString());
        Assert.Null(Play.Find("PromptWindow"));

        // Remove Ads starts a purchase that fails, the interstitial follows, and the window
        // closes.
        Play.Do("focus off", "click PromptRemoveAds");
        Assert.True(Play.Logged("Purchase failed: No Ads"));
        Assert.True(Play.Logged("Interstitial shown"));
        Assert.Null(Play.Find("PromptWindow"));
    }
}
