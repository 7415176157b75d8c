/*
 * Resets the painted grid: Clear gives every cell of the matrix passed to SetMatrix the clear
 * material, so SetMatrix must run before Clear.
 */
using UnityEngine;

public class GridClear : MonoBehaviour {
    private Transform[][] matrix;
    public Material clearMaterial;

    public void SetMatrix(Transform[][] matrix)
    {
        this.matrix = matrix;
    }

    public void Clear()
    {
        for (int i = 0; i < matrix.Length; i++)
        {
            for (int j = 0; j < matrix[i].Length; j++)
            {
                matrix[i][j].GetComponent<MeshRenderer>().sharedMaterial = clearMaterial;
            }
        }
    }

}
