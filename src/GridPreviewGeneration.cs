/*
 * Draws a figure list as a preview inside each parent in grid, framed by a one-cell border.
 * GetSize derives the figure's rows and columns and sets each parent's GridLayoutGroup to
 * countColumn + 2 columns. Generation then instantiates cells in layout order: a top strip, each
 * row with a border cell at both ends, and a bottom strip. Every triangle is turned 180 degrees
 * from the one before it, and the coloured cells take their materials from the list in order.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GridPreviewGeneration : MonoBehaviour {

    public Transform[] grid;
    public GameObject trianglePrefab;
    private int countColumn = 10;
    private int countLine = 10;
    private int indexName;

    public void Create(List<TriangleItem> triangleList)
    {
        GetSize(triangleList);
        Generation(triangleList);
    }

   


    void GetSize(List<TriangleItem> triangleList)
    {
        // A null list leaves the sizes from the last call in place.
        if (triangleList == null)
        {
            print("null");
            return;
        }

        countColumn = 0;
        countLine = 0;

        // The counters rise only when an index reaches them, so for 0-based indices they end at
        // the largest index plus one; for example, i values 0,0,1,1 give countLine 2.
        for (int i = 0; i < triangleList.Count; i++)
        {
            if (triangleList[i].i >= countLine)
            {
                countLine++;
            }

            if (triangleList[i].j >= countColumn)
            {
                countColumn++;
            }
        }

        for (int i = 0; i < grid.Length; i++)
        {
            // The two extra columns hold the border cell at each end of a row.
            grid[i].GetComponent<GridLayoutGroup>().constraintCount = countColumn + 2;
        }

        print ("countColumn: " + countColumn + " ,countLine: " + countLine);
    }

    void Generation(List<TriangleItem> triangleList)
    {
        if (triangleList == null)
        {
            print("null");
            return;
        }

        Vector3 position = Vector3.zero;
        Vector3 angle = Vector3.zero;


        // The first figure cell's direction sets the starting orientation of the whole preview.
        if (triangleList[0].direction == Triangle.Direction.Left)
        {
            angle = new Vector3(0, 0, 0);
        }
        else
        {
            angle = new Vector3(0, 0, 180);
        }

        int countTri = 0;

        //Рисуем сверху белую полоску 
        for (int column = 0; column < countColumn + 2; column++)
        {
            for (int i = 0; i < grid.Length; i++)
            {
                // Each parent in grid gets its own copy of every cell.
                Create(position, angle, grid[i]);
            }
            angle = ReverseAngle(angle);
        }

        //Проверки для того, чтобы белая полоска слева внизу отображалась корректно
        if (countColumn % 2 == 0)
        {
            // For an even countColumn, the top strip's countColumn + 2 flips leave the starting
            // angle unchanged, and this flip turns it once more before the first border cell.
            angle = ReverseAngle(angle);
        }

        for (int line = 0; line < countLine; line++)
        {
            //Белый отступ
            for (int i = 0; i < grid.Length; i++)
            {
                Create(position, angle, grid[i]);
            }

            //Треугольники с цветами
            for (int column = 0; column < countColumn; column++)
            {
                angle = ReverseAngle(angle);

                for (int i = 0; i < grid.Length; i++)
                {
                    var triangle = Create(position, angle, grid[i]).transform.GetChild(0).gameObject;
                    // Materials are read by a running index, so the list must hold countLine *
                    // countColumn items in row-major order, as FigureToMatrix produces.
                    triangle.GetComponent<MeshRenderer>().sharedMaterial = triangleList[countTri].material;
                }
                countTri++;
            }
            // Each row makes one flip before each coloured cell and this one before the right
            // border.
            angle = ReverseAngle(angle);
            //Белый отступ
            for (int i = 0; i < grid.Length; i++)
            {
                Create(position, angle, grid[i]);
            }

            //Проверки для того, чтобы белая полоска слева внизу отображалась корректно
            if (countColumn % 2 != 0 && countLine % 2 != 0)
            {
                // Together these branches flip once more after a row only when countColumn is odd;
                // for example, 3 columns give 5 flips per row.
                angle = ReverseAngle(angle);
            }
            else if (countColumn % 2 != 0 && countLine % 2 == 0)
            {
                angle = ReverseAngle(angle);
            }

        }


        //Рисуем нижнюю белую полоску
        for (int column = 0; column < countColumn + 2; column++)
        {
            for (int i = 0; i < grid.Length; i++)
            {
                Create(position, angle, grid[i]);
            }
            angle = ReverseAngle(angle);
        }
    }

    GameObject Create(Vector3 position, Vector3 angle, Transform parent)
    {
        var obj = Instantiate(trianglePrefab);
        // indexName keeps counting across previews, so names stay unique between rebuilds.
        obj.name = "Triangle_" + indexName;
        indexName++;
        obj.transform.SetParent(parent);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = position;
        obj.transform.localEulerAngles = angle;

        return obj;
    }

    public Vector3 ReverseAngle(Vector3 angle)
    {
        var newAngle = angle;
        // Unlike GridGeneration's version, this one keeps no direction state.
        newAngle.z += 180;
        return newAngle;
    }
}
