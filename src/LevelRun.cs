/*
 * At Start, plays the level-start animation chosen from LevelSelector's state, then loads the
 * selected level's figure and draws it as the preview. The preview panel is opened only when the
 * game isn't complete and isn't in free mode. For an empty level file Load returns null, and the
 * preview prints a message and skips drawing.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelRun : MonoBehaviour {
    public int numberLevel;
    public LoadFigure loadFifure;
    public GridPreviewGeneration gridPreviewGeneration;
    // Use this for initialization
    void Start () {
        Run();
    }

    void Run()
    {
        if (LevelSelector.Instance.isAllComplete || LevelSelector.Instance.IsFreeMode)
        {
            CanvasAnimator.Instance.SetTrigger("levelRunEndGame");
        }
        else
        {
            CanvasAnimator.Instance.SetTrigger("levelRun");
            PanelMain.Instance.Active("previewPanel");
        }

        if (LevelSelector.Instance != null)
            numberLevel = LevelSelector.Instance.numberLevel;

        var triangleList = loadFifure.Load(numberLevel);

        gridPreviewGeneration.Create(triangleList);
    }
}
