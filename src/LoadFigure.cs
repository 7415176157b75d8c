/*
 * Reads a level's figure from the text resource Levels/<number>, turns each JSON element into a
 * TriangleItem, and passes the result to loadFigureEvent and the caller. The single-letter codes
 * match those SaveFigure writes: d is "l" for left, and f is "t", "l", "r" or "c" for the top,
 * left, right and clear materials.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable]
public class LoadDataFigureEvent : UnityEvent<List<TriangleItem>> { }

public class LoadFigure : MonoBehaviour {

    public Material topMaterial;
    public Material leftMaterial;
    public Material rightMaterial;
    public Material clearMaterial;
    private Material faceMaterial;
    /// <summary>
    /// Load appends to this one list, which GetDataFigure and the event's listeners also receive.
    /// </summary>
    private List<TriangleItem> dataFigure = new List<TriangleItem>();

    public LoadDataFigureEvent loadFigureEvent;

    public List<TriangleItem> Load(int numberLevel)
    {
        var textFigure = Resources.Load("Levels/" + numberLevel).ToString();
        // An empty file returns null before any parsing or event.
        if (textFigure == string.Empty)
            return null;

        var obj = new JSONObject(textFigure);
        print(obj);

        for (int i = 0; i < obj.list.Count; i++)
        {
            JSONObject row = obj.list[i];
            // Example: fields i 0, j 1, d "r" and f "t" become an item at row 0, column 1, facing
            // right, with topMaterial.
            var i1 = (int)row.GetField("i").i;
            var j1 = (int)row.GetField("j").i;
            
            var d1 = Triangle.Direction.Left;
            string direction = row.GetField("d").str;
            // Any value other than "l" is read as right.
            if (direction == "l")
            {
                d1 = Triangle.Direction.Left;
            }
            else
            {
                d1 = Triangle.Direction.Right;
            }

            var f1 = row.GetField("f").str;
            if (f1 == "t")
            {
                faceMaterial = topMaterial;
            }
            else if (f1 == "l")
            {
                faceMaterial = leftMaterial;
            }
            else if (f1 == "r")
            {
                faceMaterial = rightMaterial;
            }
            else if (f1 == "c")
            {
                faceMaterial = clearMaterial;
            }


            dataFigure.Add(new TriangleItem(i1, j1,d1,faceMaterial));

        }
     

        //Event
        loadFigureEvent.Invoke(dataFigure);

        return dataFigure;
    }

    public List<TriangleItem> GetDataFigure()
    {
        return dataFigure;
    }




}
