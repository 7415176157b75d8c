/*
 * Sets cam's orthographic size every frame to grid's x scale times startCameraSize; for example,
 * 0.5 and 12 give 6.
 */
using UnityEngine;

public class RenderCameraSize : MonoBehaviour
{
    public Transform grid;
    public Camera cam;
	public float startCameraSize = 12.0f;
    float currentCameraSize = 12f;

    // Update is called once per frame
    void Update()
    {
        currentCameraSize = grid.localScale.x * startCameraSize;
        cam.orthographicSize = currentCameraSize;
    }
}
