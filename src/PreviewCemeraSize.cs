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
            // The counts end as the highest index plus one, in any order.
            if (triangleList[i].i >= countLine)
            {
                countLine = triangleList[i].i + 1;
            }

            if (triangleList[i].j >= countColumn)
            {
                countColumn = triangleList[i].j + 1;
            }
        }

        print("countColumn: " + countColumn + " ,countLine: " + countLine);
        // A figure with more than twice as many lines as columns is sized by half its lines.
        if (countColumn < countLine / 2f)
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
