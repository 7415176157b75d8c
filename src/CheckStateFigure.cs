/*
 * Compares two figure lists position by position. They count as equal only when they have the same
 * length and each pair shares i, j and the same material object; direction is not compared. Order
 * matters, so the same cells listed in a different order return false.
 */
using System.Collections.Generic;
using UnityEngine;

public class CheckStateFigure : MonoBehaviour {

    public bool Equal(List<TriangleItem> matrix_0, List<TriangleItem> matrix_1)
    {
        if (matrix_0.Count != matrix_1.Count)
        {
            return false;
        }

        for (int index = 0; index < matrix_0.Count; index++)
        {
            if (matrix_0[index].i != matrix_1[index].i
                || matrix_0[index].j != matrix_1[index].j
                || matrix_0[index].material != matrix_1[index].material)
            {
                return false;
            }
        }

        return true;
    }
}
