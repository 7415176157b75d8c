/*
 * Runs the first-launch tutorial, which a boot without tutorialComplete enters. Usable() reads a
 * button's interactable flag, so each step can be checked for what it allows. Tap(i,j) lands on
 * row i and column j; Tap(4,4), for example, sends "tap Grid 45 55".
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests
{
    static bool Usable(string button) => Play.Get<Button>(button).interactable;

    [Fact]
    public void TheTutorialRunsItsStepsThenOpensTheNextLevel()
    {
        Play.Boot();
        // Each tool click is followed by the taps its step asks for.
        Play.Do("wait 1.2", "click Top", Play.Tap(4, 4), "click Erase", Play.Tap(4, 4), Play.Tap(4, 5), "click Left", Play.Tap(5, 4), Play.Tap(5, 5),
            "click Right", Play.Tap(4, 6), Play.Tap(5, 6));
        Assert.Equal(new[] { "ccccttrccc", "ccccllrccc" }, new[] { Play.Grid[4], Play.Grid[5] });
        // Each step raises its mask, and the animator lines logged as True must come in exactly
        // this order.
        var masks = new[] { "ButtonMask_1", "GridMask_Top", "ButtonMask_2", "GridMask_Left", "ButtonMask_3", "GridMask_Right" };
        Assert.Equal(masks.Select(m => "Animator TutorialMask: " + m + " = True"),
            Play.Log.Select(l => l.text).Where(t => t.StartsWith("Animator TutorialMask") && t.EndsWith("True")));
        // The pans and the pinch finish the zoom step. Then the tutorial is marked done, level 1
        // is ready and level 2 is selected.
        Play.Do("pan Grid 600 0", "pan Grid -600 0", "pinch Grid 1200");
        Assert.Equal(1, PlayerPrefs.GetInt("tutorialComplete"));
        Assert.Equal(1, PlayerPrefs.GetInt("level_ready_1"));
        Assert.Equal(2, LevelSelector.Instance.numberLevel);
    }

    [Fact]
    public void EachStepLeavesOnlyItsButtonAndCellsUsable()
    {
        Play.Boot();
        // Before Top is chosen a grid tap does nothing, and Top is the only usable button.
        Play.Do("wait 1.2", Play.Tap(4, 4));
        Assert.Equal("cccccccccc", Play.Grid[4]);
        Assert.True(Usable("Top") && !Usable("Left") && !Usable("Right") && !Usable("Undo") && !Usable("Menu"));

        // Left is ignored, and after Top only (4,4) takes effect; (5,4) is refused at this step.
        Play.Do("click Left", "click Top", Play.Tap(5, 4), Play.Tap(4, 4));
        Assert.Equal(new[] { "cccctccccc", "cccccccccc" }, new[] { Play.Grid[4], Play.Grid[5] });
        Play.Do(Play.Tap(4, 5));
        // After (4,5) the tutorial moves on to Left.
        Assert.True(!Usable("Top") && Usable("Left") && !Usable("Right"));

        // A pinch right after the last step leaves the scale at 1, and a pan shows the zoom hand.
        // The tutorial is not yet complete.
        Play.Do("click Left", Play.Tap(5, 4), Play.Tap(5, 5), "click Right", Play.Tap(4, 6), Play.Tap(5, 6), "pinch Grid 1200");
        Assert.Equal(1f, Play.Find("Grid").transform.localScale.x);
        Play.Do("pan Grid 1200 0");
        Assert.True(Play.Find("ZoomHand").activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("tutorialComplete"));
    }
}
