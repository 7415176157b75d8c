using System.Collections.Generic;
using UnityEngine;

public class PreviewCemeraSize : MonoBehaviour
{
    public Camera cam;
    public float startCameraSize = 4.0f;
    float currentCameraSize = 12f;
    private int countColumn = 10;
    private int countLine = 10;

    public void SetFigure(List<TriangleItem> triangleList)
    {
        GetSize(triangleList);
    }

    void GetSize(List<TriangleItem> triangleList)
    {
        countColumn = 0;
        countLine = 0;
        for (int i = 0; i < triangleList.Count; i++)
        {
            // This counts increments, not the maximum index. With unordered items, the result can
            // be lower than the highest i plus one.
            if (triangleList[i].i >= countLine)
            {
                countLine++;
            }

            if (triangleList[i].j >= countColumn)
            {
                countColumn++;
            }
        }

        print("countColumn: " + countColumn + " ,countLine: " + countLine);
        // This test compares countLine with its own half, so it is never true for zero or positive
        // counts and the column count is used.
        if (countLine < countLine / 2f)
        {
            currentCameraSize = countLine / 2f;
        }
        else
        {
            currentCameraSize = countColumn;
        }

        // For example, with 8 columns and a startCameraSize of 4, the orthographic size is 2.
        cam.orthographicSize = currentCameraSize / startCameraSize;
    }
}
