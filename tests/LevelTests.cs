/*
 * Plays level and free-mode scenes through Play and reads Play.Grid, one string per row with one
 * letter per cell: c for empty, and t, l and r for the Top, Left and Right colours. Taps name a
 * row and column. Drags give grid points where y 95, 85 and 75 fall in rows 0, 1 and 2, and x 5,
 * 15, 25 and 45 fall in columns 0, 1, 2 and 4. The tests cover level building and its preview,
 * painting, the undo history, the win and completion rules, free-mode saving, and pinch and pan
 * limits.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void ALevelBuildsTheGridAndFramesItsFigureInThePreview()
    {
        Play.Level("Level2", 1);
        // Level 2 starts with an empty 10 by 10 grid and logs its 2 by 2 figure, and the target
        // grid holds 16 children.
        Assert.Equal(Enumerable.Repeat("cccccccccc", 10), Play.Grid);
        Assert.True(Play.Logged("countColumn: 2 ,countLine: 2"));
        Assert.Equal(16, Play.Find("TargetGrid").transform.childCount);
        Assert.Equal(0.5f, Play.Get<Camera>("PreviewCamera").orthographicSize);
        Assert.True(Play.Get<Animator>("Canvas").GetBool("previewPanel"));
        // A new figure reframes the preview camera: items spanning rows 0 to 9 widen it from 0.5
        // to 1.25.
        Play.Get<PreviewCemeraSize>("Logic").SetFigure(new List<TriangleItem> { new TriangleItem(9, 1, null), new TriangleItem(0, 0, null) });
        Assert.Equal(1.25f, Play.Get<Camera>("PreviewCamera").orthographicSize);
    }

    [Fact]
    public void FreeModeLoadsNoFigureAndHidesTheTarget()
    {
        Play.Level("Train");
        Assert.True(Play.Logged("null"));
        Assert.Null(Play.Find("TargetPreview"));
    }

    [Fact]
    public void ColourButtonsPickTheMaterialThatTapsAndDragsPaint()
    {
        Play.Level("Train");
        // Left paints 0,0. The Right drag along row 1 paints columns 1 to 4, and Erase then clears
        // column 2, which gives crcrrccccc.
        Play.Do("click Left", Play.Tap(0, 0), "click Right", "drag Grid 15 85 45 85", "click Erase", Play.Tap(1, 2));
        Assert.Equal(new[] { "lccccccccc", "crcrrccccc", "cccccccccc" }, Play.Grid.Take(3));
        // Only the active tool's button shows its first child.
        Assert.True(Play.Find("Erase").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Play.Find("Right").transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void UndoAndRedoStepThroughStrokesAndClearEmptiesTheGrid()
    {
        Play.Level("Train");
        // The Top tap and the Left drag over columns 1 and 2 are two strokes, and each Undo or
        // Redo moves one whole stroke.
        Play.Do(Play.Tap(0, 0), "click Left", "drag Grid 15 95 25 95");
        Assert.Equal("tllccccccc", Play.Grid[0]);
        Play.Do("click Undo");
        Assert.Equal("tccccccccc", Play.Grid[0]);
        Play.Do("click Undo");
        Assert.Equal("cccccccccc", Play.Grid[0]);
        Assert.Equal(0, Play.Find("FigureGrid").transform.childCount);
        Play.Do("click Redo");
        Assert.Equal("tccccccccc", Play.Grid[0]);
        Play.Do("click Redo");
        Assert.Equal("tllccccccc", Play.Grid[0]);
        // After Clear there is nothing to redo, and the preview stays empty too.
        Play.Do("click Clear", "click Redo");
        Assert.All(Play.Grid, row => Assert.Equal("cccccccccc", row));
        Assert.Equal(0, Play.Find("FigureGrid").transform.childCount);
    }

    [Fact]
    public void AStrokeAfterAnUndoReplacesTheUndoneStrokes()
    {
        Play.Level("Train");
        // The Right taps at 0,2 and 0,3 are new strokes after the undo, so the undone Top tap at
        // 0,1 can no longer be redone, and two undos leave only 0,0.
        Play.Do(Play.Tap(0, 0), Play.Tap(0, 1), "click Undo", "click Right", Play.Tap(0, 2), Play.Tap(0, 3), "click Undo", "click Undo");
        Assert.Equal("tccccccccc", Play.Grid[0]);
        // Only three strokes remain in the history, so the fourth Redo changes nothing: tcrr.
        Play.Do("click Undo", "click Redo", "click Redo", "click Redo", "click Redo");
        Assert.Equal("tcrrcccccc", Play.Grid[0]);
        // Clear also drops the history. The Undo after it restores nothing, so undoing the two new
        // taps leaves row 0 empty.
        Play.Do("click Clear", "click Undo", "click Top", Play.Tap(0, 0), Play.Tap(0, 1), "click Undo", "click Undo");
        Assert.Equal("cccccccccc", Play.Grid[0]);
    }

    // Level 2 is "t r / l t": painted anywhere on the grid, it wins once.
    static void PaintLevel2(int i, int j) =>
        Play.Do("click Top", Play.Tap(i, j), Play.Tap(i + 1, j + 1), "click Right", Play.Tap(i, j + 1), "click Left", Play.Tap(i + 1, j));

    [Fact]
    public void PaintingTheFigureWinsSavesProgressAndNextOpensTheFollowingLevel()
    {
        Play.Level("Level2", 1);
        // The figure painted at 6, 7 marks level 2 ready and sets the Canvas animator's win flag.
        PaintLevel2(6, 7);
        Assert.Equal(1, PlayerPrefs.GetInt("level_ready_2"));
        Assert.True(Play.Get<Animator>("Canvas").GetBool("win"));
        Play.Do("click Next");
        Assert.Equal(3, LevelSelector.Instance.numberLevel);
        Assert.True(Play.Logged("countColumn: 3 ,countLine: 3"));
    }

    [Fact]
    public void TheWinNeedsTheFigureAloneInItsColoursAndTheLastLevelCompletesTheGame()
    {
        Play.Level("Level2", 1);
        Play.Do(Play.Tap(0, 0));
        PaintLevel2(6, 7);
        Assert.Equal(0, PlayerPrefs.GetInt("level_ready_2"));
        // The stray Top cell at 0,0 blocked the first win. Painting 7,7 Right puts a wrong colour
        // on a figure cell, so erasing the stray cell still doesn't win. Repainting 7,7 Left does.
        Play.Do("click Right", Play.Tap(7, 7), "click Erase", Play.Tap(0, 0));
        Assert.Equal(0, PlayerPrefs.GetInt("level_ready_2"));
        Play.Do("click Left", Play.Tap(7, 7));
        Assert.Equal(1, PlayerPrefs.GetInt("level_ready_2"));

        Play.Level("Level3", 1, 2);
        // Top fills row 0 and Left fills row 2 across columns 0 to 2, with Left at 1,0 and Right
        // at 1,2. This win sets complete rather than win.
        Play.Do("click Top", "drag Grid 5 95 25 95", "click Left", Play.Tap(1, 0), "drag Grid 5 75 25 75", "click Right", Play.Tap(1, 2));
        Assert.Equal(1, PlayerPrefs.GetInt("level_ready_3"));
        Assert.True(Play.Get<Animator>("Canvas").GetBool("complete"));
        Assert.False(Play.Get<Animator>("Canvas").GetBool("win"));
    }

    [Fact]
    public void FreeModeRedrawsThePreviewAndSavePrintsTheFigureAndWritesAPicture()
    {
        Play.Level("Train");
        File.Delete("figure.png");
        Play.Do(Play.Tap(2, 3), "click Right", Play.Tap(2, 4));
        // Two painted cells give the free-mode preview 12 children.
        Assert.Equal(12, Play.Find("FigureGrid").transform.childCount);
        Play.Do("click Save");
        // The saved figure is logged with its cells moved so the first one is at 0,0: grid cells
        // 2,3 and 2,4 become 0,0 and 0,1.
        Assert.True(Play.Logged("{\"item\":{\"i\":0,\"j\":0,\"d\":\"l\",\"f\":\"t\"},\"item\":{\"i\":0,\"j\":1,\"d\":\"r\",\"f\":\"r\"}}"));
        // The written file starts with the PNG signature bytes.
        Assert.Equal(new byte[] { 137, 80, 78, 71 }, File.ReadAllBytes("figure.png").Take(4));
    }

    [Fact]
    public void PinchScalesTheGridWithinItsLimitsAndPanEasesBack()
    {
        Play.Level("Train");
        var grid = (RectTransform)Play.Find("Grid").transform;
        Play.Do("pinch Grid 300");
        float zoomed = grid.localScale.x;
        Assert.InRange(zoomed, 1.2f, 2f);
        // The render camera's size follows the grid's scale at 12 times it.
        Assert.Equal(12 * zoomed, Play.Get<Camera>("RenderCamera").orthographicSize, 3);
        Play.Do("pinch Grid 3000");
        // A larger pinch stops at the upper scale of 2.
        Assert.Equal(2f, grid.localScale.x);
        Play.Do("pan Grid 400 0");
        Play.Do("wait 2");
        // A 400 pan eases back over the wait to 50, the furthest it keeps at this scale.
        Assert.Equal(50f, grid.anchoredPosition.x, 1);
        Play.Do("pinch Grid -3000", "wait 2");
        Assert.Equal(1f, grid.localScale.x);
        // Pinching back down to scale 1 also brings the grid back to the centre.
        Assert.Equal(0f, grid.anchoredPosition.x, 1);
        Assert.Equal(0, LevelSelector.Instance.numberLevel);
    }
}
