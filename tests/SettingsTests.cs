/*
 * Covers menu panels and the back key, the panel history, input locking during the level-run
 * animation, and volume settings that persist. The volume test points PlayerPrefs at a temporary
 * file and boots twice, so the second boot reads back what the first saved.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void PanelsOpenAndCloseByKeyAndTheBackKeyRunsTheHighestEscape()
    {
        Play.Menu();
        Play.Do("click Settings");
        var panel = Play.Find("SettingsPanel");
        // Whether settings is open is tracked by the Canvas animator's settings flag.
        Assert.True(Play.Get<Animator>("Canvas").GetBool("settings"));
        Play.Do("key Escape");
        Assert.False(Play.Get<Animator>("Canvas").GetBool("settings"));
        Assert.False(panel.activeSelf);
        // With no panel open, the back key falls through to exit: Run returns false and EXIT is
        // logged.
        Assert.False(Commands.Run("key Escape"));
        Assert.True(Play.Logged("EXIT"));
    }

    [Fact]
    public void PrevPanelClosesTheOpenedPanelsInTurn()
    {
        Play.Level("Level2", 1);
        // Two panels are opened in order, and two PrevPanel calls must close both.
        PanelMain.Instance.Active("win");
        var win = Play.Find("WinPanel");
        PanelMain.Instance.Active("complete");
        var complete = Play.Find("CompletePanel");
        PanelMain.Instance.PrevPanel();
        PanelMain.Instance.PrevPanel();
        Assert.False(complete.activeSelf || win.activeSelf);
    }

    [Fact]
    public void InputStaysLockedUntilTheLevelRunAnimationEnds()
    {
        Play.Menu(1);
        // The tap comes right after the click, before the run animation ends. Row 0 stays
        // unchanged and the event system is off.
        Play.Do("click Level2", Play.Tap(0, 0));
        Assert.Equal("cccccccccc", Play.Grid[0]);
        Assert.False(Play.Get<UnityEngine.EventSystems.EventSystem>("EventSystem").enabled);
        // After a second the same tap, "tap Grid 5 95", changes the first cell.
        Play.Do("wait 1", Play.Tap(0, 0));
        Assert.Equal("tccccccccc", Play.Grid[0]);
        Play.Do("key Escape");
        Assert.Equal("menu", Play.Scene);
    }

    [Fact]
    public void VolumesSetTheMixerMuteTogglesAndLevelsComeBack()
    {
        // Both boots share this temp prefs file, which is deleted at the end.
        string prefs = Path.GetTempFileName();
        Play.Boot(() => { Host.PrefsFile = prefs; PlayerPrefs.SetInt("tutorialComplete", 1); });
        // Music is set to -30 and sound is muted, so the mixer holds -30 and -80 and the Off icon
        // shows.
        Play.Do("click Settings", "set Music -30", "click SoundMute");
        var mixer = Play.Get<AudioVolumeManager>("Music").mixer;
        Assert.True(mixer.GetFloat("Music", out float music) && music == -30);
        Assert.True(mixer.GetFloat("Sound", out float sound) && sound == -80);
        Assert.True(Play.Find("Off").activeSelf);
        // Unmuting puts sound at -40 on both the slider and the saved prefs.
        Play.Do("click SoundMute");
        Assert.Equal(-40f, Play.Get<Slider>("Sound").value);
        Assert.Equal(-40f, PlayerPrefs.GetFloat("Sound"));

        // The file already holds firstStart from the first boot. Setting it to 0 keeps this boot
        // on the menu instead of the countdown scene.
        Play.Boot(() => { Host.PrefsFile = prefs; PlayerPrefs.SetInt("firstStart", 0); });
        Play.Do("click Settings");
        Assert.Equal(-30f, Play.Get<Slider>("Music").value);
        Assert.Equal(-40f, Play.Get<Slider>("Sound").value);
        File.Delete(prefs);
    }
}
