/*
 * Crops the painted part of the grid into a flat, row-major list. The four Get methods find the
 * smallest and largest row and column holding any non-clear cell, and GetMatrixFigure walks that
 * box row by row. SetMatrix must be called first, since every method reads matrix. Cells inside
 * the box are kept even when clear, and indices are rebased to start at 0.
 */
using System.Collections.Generic;
using UnityEngine;

public class FigureToMatrix : MonoBehaviour {
    private Transform[][] matrix;
    public Material clearMaterial;

    public void SetMatrix(Transform[][] matrix)
    {
        this.matrix = matrix;
    }


    public List<TriangleItem> GetMatrixFigure()
    {
        var triangleList = new List<TriangleItem>();
        
        //Определим первый треугольник слева
        int left = GetLeft();

        //Определим первый справа
        int right = GetRight();

        //Определим первый сверху
        int top = GetTop();

        //первый снизу
        int bottom = GetBottom();

        int countI = 0;
        int countJ = 0;
        // Example: painted cells at (2,3) and (4,5) give top 2, bottom 4, left 3 and right 5, so
        // nine items with i and j from 0 to 2. If nothing is painted, top stays int.MaxValue and
        // bottom int.MinValue, so the loop never runs and the list is empty.
        for (int i = top; i <= bottom; i++)
        {
            for (int j = left; j <= right; j++)
            {
                // Direction comes from the grid cell itself, so each item keeps the orientation of
                // its place on the grid.
                var direction = matrix[i][j].GetComponent<Triangle>().direction;
                var material = matrix[i][j].GetComponent<MeshRenderer>().sharedMaterial;

                triangleList.Add(new TriangleItem(countI, countJ, direction, material));
                countJ++;
            }
            countJ = 0;
            countI++;
        }

        return triangleList;
    }


    /// <summary>
    /// Every cell is scanned because any row may hold the leftmost painted column; GetRight, GetTop
    /// and GetBottom do the same for their edges.
    /// </summary>
    int GetLeft()
    {
        int left = int.MaxValue;
        for (int i = 0; i < matrix.Length; i++)
        {
            for (int j = 0; j < matrix[i].Length; j++)
            {
                if (matrix[i][j].GetComponent<MeshRenderer>().sharedMaterial != clearMaterial && j <= left)
                {
                    left = j;
                }
            }
        }
        return left;
    }

    int GetRight()
    {
        int right = int.MinValue;
        for (int i = 0; i < matrix.Length; i++)
        {
            for (int j = 0; j < matrix[i].Length; j++)
            {
                if (matrix[i][j].GetComponent<MeshRenderer>().sharedMaterial != clearMaterial && j >= right)
                {
                    right = j;
                }
            }
        }
        return right;
    }

    int GetTop()
    {
        int top = int.MaxValue;
        for (int i = 0; i < matrix.Length; i++)
        {
            for (int j = 0; j < matrix[i].Length; j++)
            {
                if (matrix[i][j].GetComponent<MeshRenderer>().sharedMaterial != clearMaterial && i < top)
                {
                    top = i;
                }
            }
        }
        return top;
    }

    int GetBottom()
    {
        int bottom = int.MinValue;
        for (int i = 0; i < matrix.Length; i++)
        {
            for (int j = 0; j < matrix[i].Length; j++)
            {
                if (matrix[i][j].GetComponent<MeshRenderer>().sharedMaterial != clearMaterial && i > bottom)
                {
                    bottom = i;
                }
            }
        }
        return bottom;
    }
}
