/*
 * Scales previewGrid uniformly every frame by the ratio of its size to grid's size on one axis,
 * and skips infinite results.
 */
using UnityEngine;

public class PreviewGridSize : MonoBehaviour
{
    public RectTransform previewGrid;
    public RectTransform grid;
    private float factor = 1f;

    private void Update()
    {
        // The axis with the smaller size difference is used. For example, sizes 200x300 and
        // 100x100 give differences of 100 and 200, so x is chosen and factor is 2.
        if (previewGrid.sizeDelta.x - grid.sizeDelta.x < previewGrid.sizeDelta.y - grid.sizeDelta.y)
        {
            factor = previewGrid.sizeDelta.x / grid.sizeDelta.x;
        }
        else
        {
            factor = previewGrid.sizeDelta.y / grid.sizeDelta.y;
        }

        if (!float.IsInfinity(factor))
        {
            previewGrid.localScale = new Vector3(factor, factor, factor);
        }
    }
}
