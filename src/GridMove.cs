/*
 * Pans the grid: SetDelta moves it at once and stores the result as the target. While no finger
 * touches the screen, Update clamps that target to limits taken from the grid's scaled rect and
 * eases the grid toward it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GridMove : MonoBehaviour {
    public RectTransform grid;
    private Vector2 position = Vector2.zero;
    public float xMin;
    public float xMax;
    public float yMin;
    public float yMax;

    public float speed = 10;

    public void SetDelta(Vector2 delta)
    {
        position = grid.anchoredPosition;
        position += delta;
        
        grid.anchoredPosition = position;
    }

    private void Update()
    {
        if (Input.touchCount == 0)
        {
            // Example: rect xMax 500 at scale 2 with xMax 300 caps the target at 700.
            float xm = grid.rect.xMax * grid.localScale.x - xMax;
            if (position.x > xm)
            {
                position.x = xm;
            }
            float xmn = grid.rect.xMin * grid.localScale.x - xMin;
            if (position.x < xmn)
            {
                position.x = xmn;
            }
            float ym = grid.rect.yMax * grid.localScale.y - yMax;
            if (position.y > ym)
            {
                position.y = ym;
            }
            float ymin = grid.rect.yMin * grid.localScale.y - yMin;
            if (position.y < ymin)
            {
                position.y = ymin;
            }
            // Lerp clamps its factor to 1, so a long frame or a high speed snaps straight to the
            // target. With deltaTime 0.016 and speed 10, the grid covers 16 percent of the gap
            // each frame.
            grid.anchoredPosition = Vector2.Lerp(grid.anchoredPosition, position, Time.deltaTime * speed);
        }

    }

}
