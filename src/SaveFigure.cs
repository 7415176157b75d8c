/*
 * Turns the figure cropped from the grid into a JSON string and hands it to saveEvent listeners.
 * Materials are matched by reference to one-letter face codes, and each cell's row, column and
 * direction are stored with it, in the format LoadFigure reads back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable]
public class SaveEvent : UnityEvent<string>{}

public class SaveFigure : MonoBehaviour {
    public FigureToMatrix figureToMatrix;
    public Material topMaterial;
    public Material leftMaterial;
    public Material rightMaterial;
    public Material clearMaterial;
    public SaveEvent saveEvent;


    public void Save()
    {
        var triangleList = figureToMatrix.GetMatrixFigure();
        JSONObject row = new JSONObject();
        for (int i = 0; i < triangleList.Count; i++)
        {
            var faceMaterial = string.Empty;

            if (triangleList[i].material == topMaterial)
            {
                faceMaterial = "t";
            }
            else if (triangleList[i].material == leftMaterial)
            {
                faceMaterial = "l";
            }
            else if (triangleList[i].material == rightMaterial)
            {
                faceMaterial = "r";
            }
            else
            {
                // Any other material, the clear one included, is stored as clear.
                faceMaterial = "c";
            }



            JSONObject item = new JSONObject();
            // Example: a top-coloured, right-facing cell at row 0, column 2 is stored as i 0, j 2,
            // d "r" and f "t".
            item.AddField("i", triangleList[i].i);
            item.AddField("j", triangleList[i].j);
            if (triangleList[i].direction == Triangle.Direction.Left)
            {
                item.AddField("d", "l");
            }
            else
            {
                item.AddField("d", "r");
            }
            item.AddField("f", faceMaterial);

            // Every cell is added under the same key "item"; LoadFigure reads the cells back by
            // position, not by key.
            row.AddField("item", item);
        }

        print(row.ToString());
        saveEvent.Invoke(row.ToString());
    }
}
