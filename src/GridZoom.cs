/*
 * Zooms every RectTransform in grid by the same step, keeping each scale uniform and between
 * minScale and maxScale.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridZoom : MonoBehaviour {

    public RectTransform[] grid;
    public float minScale = 1;
    public float maxScale = 2;
    private Vector3 currentScale = Vector3.one;
    public float sensitivity = 1;

    public void SetDelta(float value)
    {
        var v = value * sensitivity;

        for (int i = 0; i < grid.Length; i++)
        {
            currentScale = grid[i].localScale;
            // Each grid starts from its own current scale; for example, 1.9 plus a step of 0.2
            // gives 2.1, which clamps to maxScale 2.
            currentScale += Vector3.one * v;

            if (currentScale.x > maxScale || currentScale.y > maxScale || currentScale.z > maxScale)
            {
                currentScale = new Vector3(maxScale, maxScale, maxScale);
            }

            // The minimum is checked last, so it wins if minScale is set above maxScale.
            if (currentScale.x < minScale || currentScale.y < minScale || currentScale.z < minScale)
            {
                currentScale = new Vector3(minScale, minScale, minScale);
            }

            grid[i].localScale = currentScale;
        }
    }

}
