/*
 * Checks how a boot chooses its first scene from firstStart, tutorialComplete and the ad state,
 * and how it chooses the language from the device setting.
 */
using UnityEngine;
using Xunit;

public class StartupTests
{
    [Fact]
    public void FirstStartGoesToTheMenuLaterStartsToTheCountdownUnlessAdsAreDisabled()
    {
        // A boot with no firstStart goes to the menu and records firstStart as 1.
        Play.Menu();
        Assert.Equal("menu", Play.Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("firstStart"));

        // With firstStart 1 the countdown scene opens, unless ads are disabled.
        Play.Boot(() => PlayerPrefs.SetInt("firstStart", 1));
        Assert.Equal("start", Play.Scene);

        Play.Boot(() => { PlayerPrefs.SetInt("firstStart", 1); PlayerPrefs.SetInt("tutorialComplete", 1); AMEvents.Ad.Banner.DisableAd(); });
        Assert.Equal("menu", Play.Scene);
    }

    [Fact]
    public void TheLanguageIsTheDevicesWhenBothConfigsListItElseEnglish()
    {
        // Russian and German are taken from the device, while French falls back to EN. After the
        // boot the StartParser flags read banner on, with test and screenshot off.
        Play.Boot(() => Application.systemLanguage = SystemLanguage.Russian);
        Assert.Equal("RU", Words.GetLocalization());
        Assert.Equal("Привет", Words.GetWords("Hello"));
        Assert.True(StartParser.banner);
        Assert.False(StartParser.isTest);
        Assert.False(StartParser.isScreenshot);

        Play.Boot(() => Application.systemLanguage = SystemLanguage.French);
        Assert.Equal("EN", Words.GetLocalization());

        Play.Boot(() => Application.systemLanguage = SystemLanguage.German);
        Assert.Equal("DE", Words.GetLocalization());
        Assert.Equal("Hallo", Words.GetWords("Hello"));
    }
}
