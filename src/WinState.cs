/*
 * Decides whether the current level is won by comparing the list from figureToMatrix with the one
 * from loadFigure through checkStateFigure.Equal. It then raises winEvent, or completeGameEvent on
 * the last level. Check skips this in free mode, once all levels are complete, or when isActive is
 * off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class WinState : MonoBehaviour
{
    public FigureToMatrix figureToMatrix;
    public CheckStateFigure checkStateFigure;
    public LoadFigure loadFigure;
    public bool isWin;
    public UnityEvent winEvent;
    public UnityEvent completeGameEvent;
    public bool ff;
    public bool isActive = true;

    public void Check()
    {
        if (LevelSelector.Instance.IsFreeMode || LevelSelector.Instance.isAllComplete || !isActive)
        {
            return;
        }

        Win();
    }

    void Update()
    {
        // Setting ff raises winEvent once on the next frame.
        if (ff)
        {
            winEvent.Invoke();
            ff = false;
        }
    }

    public void Win()
    {
        List<TriangleItem> dataFromMatrix = figureToMatrix.GetMatrixFigure();
        List<TriangleItem> dataFromLoadFigure = loadFigure.GetDataFigure();
        var isEqual = checkStateFigure.Equal(dataFromMatrix, dataFromLoadFigure);
        // isWin makes the events fire once. With countLevels 10 and numberLevel 9, IsAllComplete
        // is true and completeGameEvent fires instead of winEvent.
        if (isEqual && !isWin)
        {
            if (ShowInterstitialManager.Instance != null)
            {
                ShowInterstitialManager.Instance.ShowWindow(1f);
            }

            isWin = true;
            if (LevelSelector.Instance.IsAllComplete())
            {
                completeGameEvent.Invoke();
            }
            else
            {
                winEvent.Invoke();
            }
        }
    }
}
