/*
 * Rebuilds the preview from the figure painted on the grid. Create first empties every preview
 * parent, then asks FigureToMatrix for the cropped figure and hands it to GridPreviewGeneration.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CreateCurrentFigure : MonoBehaviour {
    public FigureToMatrix figureToaMatrix;
    public GridPreviewGeneration gridPreviewGeneration;

    public void Create()
    {
        Clear();
        var figureMatrix = figureToaMatrix.GetMatrixFigure();

        
        // An empty list means nothing is painted, because FigureToMatrix's bounds then yield no
        // rows. GridPreviewGeneration reads the first item, so the build is skipped.
        if (figureMatrix.Count > 0)
        {
            gridPreviewGeneration.Create(figureMatrix);
        }
    }

    void Clear()
    {
        for (int j = 0; j < gridPreviewGeneration.grid.Length; j++)
        {


            for (int i = 0; i < gridPreviewGeneration.grid[j].childCount; i++)
            {
                // Destruction waits until the end of the frame, so childCount doesn't shrink while
                // this loop indexes the children.
                DestroyObject(gridPreviewGeneration.grid[j].GetChild(i).gameObject);
            }
        }
    }


    private bool IsValid(List<TriangleItem> triangleList)
    {
        //Ширина фигуры не может быть меньше двух
        int lessCount = 0;
        for (int i = 0; i < triangleList.Count; i++)
        {
            // With row-major items whose j restarts at 0 each row, lessCount ends as the widest j
            // plus one; for example, j values 0,1,2,0,1,2 give 3.
            if (triangleList[i].j >= lessCount)
            {
                lessCount++;
            }
        }
        if (lessCount > 1)
        {
            return true;
        }

        return false;
    }
}
