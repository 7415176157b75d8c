/*
 * Builds the drawing grid at Start. Init allocates countLine rows of countColumn slots, then
 * Generation instantiates one triangle prefab per slot and records each child triangle's row,
 * column and direction. Finally it passes the filled matrix to createEvent listeners. Cells in a
 * row alternate by 180 degrees, and ReverseAngle flips the shared direction field along with the
 * angle so the two stay in step.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class CreateEvent : UnityEvent<Transform[][]>{
}

public class GridGeneration : MonoBehaviour {

    public Transform parent;
    public GameObject trianglePrefab;
    public int countColumn = 10;
    public int countLine = 10;
    /// <summary>
    /// Holds the prefab's first child for each cell, not the instantiated root.
    /// </summary>
    public Transform[][] trianglesMatrix;
    private int indexName;
    private Triangle.Direction direction = Triangle.Direction.Right;

    public CreateEvent createEvent;



    // Use this for initialization
    void Start () {
        Init();
        Generation();

    }

    void Init()
    {
        trianglesMatrix = new Transform[countLine][];
        for (int i = 0; i < countLine; i++)
        {
            trianglesMatrix[i] = new Transform[countColumn];
        }
    }

    void Generation()
    {
        Vector3 angle = Vector3.zero;
        Vector3 position = Vector3.zero;

        for (int line = 0; line < countLine; line++)
        {           
            for (int column = 0; column < countColumn; column++)
            {
                // The child, not the root, carries the Triangle component and is the transform
                // stored in the matrix.
                var triangle = Create(position, angle).transform.GetChild(0).gameObject;
                var t = triangle.GetComponent<Triangle>();
                t.direction = direction;
                t.i = line;
                t.j = column;
                AddToMatrix(triangle, line, column);
                angle = ReverseAngle(angle);
            }
            // This extra flip decides how the next row starts. With 10 columns a row makes 10
            // flips, so this eleventh one starts the next row opposite to this row's start; with
            // an odd count every row starts alike.
            angle = ReverseAngle(angle);
        }

        // Fired only after every slot is filled, so listeners get a complete matrix.
        createEvent.Invoke(trianglesMatrix);
    }

    GameObject Create(Vector3 position, Vector3 angle)
    {
        var obj = Instantiate(trianglePrefab);
        // Root and child share one running number across the whole grid, for example Triangle_0,
        // then Triangle_1.
        obj.name = "Triangle_" + indexName;
        obj.transform.GetChild(0).name = "Triangle_" + indexName;
        indexName++;
        obj.transform.SetParent(parent);
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = position;
        obj.transform.localEulerAngles = angle;
        
        
        

        return obj;
    }

    void AddToMatrix(GameObject triangle, int i, int j)
    {
        trianglesMatrix[i][j] = triangle.transform;
    }

    public Vector3 ReverseAngle(Vector3 angle)
    {
        var newAngle = angle;

        if (direction == Triangle.Direction.Right)
        {
            direction = Triangle.Direction.Left;
        }
        else
        {
            direction = Triangle.Direction.Right;
        }

        // The angle keeps growing by 180 (0, 180, 360 and so on) rather than wrapping, which still
        // alternates the orientation.
        newAngle.z += 180;

        return newAngle;
    }
}
