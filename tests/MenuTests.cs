/*
 * Checks the level menu: the ready, current and lock marks for each level, that clicks open only
 * unlocked levels, that free mode starts from Train, that a first start goes straight to level 1,
 * and that page buttons move the page dots.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    static LevelState State(string level) => Play.Get<LevelState>(level);

    [Fact]
    public void LevelsShowTheirStateAndOnlyUnlockedOnesOpen()
    {
        Play.Menu(1);
        Assert.True(State("Level1").readyImage.gameObject.activeSelf);
        Assert.True(State("Level2").currentImage.gameObject.activeSelf);
        Assert.False(State("Level2").lockImage.gameObject.activeSelf);
        Assert.True(State("Level3").lockImage.gameObject.activeSelf);
        Assert.Equal("TRAIN", State("Train").numberLevelText.text);

        Play.Do("click Level3");
        // The locked level doesn't load, so the scene stays on the menu.
        Assert.Equal("menu", Play.Scene);

        Play.Do("click Level2");
        Assert.Equal("scene", Play.Scene);
        Assert.Equal(2, LevelSelector.Instance.numberLevel);
        Assert.False(LevelSelector.Instance.IsFreeMode);

        Play.Menu();
        Play.Do("click Train");
        Assert.True(LevelSelector.Instance.IsFreeMode);
    }

    [Fact]
    public void AFirstStartOpensTheTutorialLevel()
    {
        Play.Boot();
        Assert.Equal("scene", Play.Scene);
        Assert.Equal(1, LevelSelector.Instance.numberLevel);
    }

    [Fact]
    public void PageButtonsMoveTheActiveDot()
    {
        Play.Menu();
        // After 0.3 seconds, Dot1 is gone and Dot2 is at full size.
        Play.Do("click Page2", "wait 0.3");
        Assert.Null(Play.Find("Dot1"));
        Assert.Equal(Vector3.one, Play.Find("Dot2").transform.localScale);
    }
}
