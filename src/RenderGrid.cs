/*
 * Turns rendering by cam on and off by enabling or disabling it.
 */
using UnityEngine;

public class RenderGrid : MonoBehaviour
{
    public Camera cam;

    public void ActiveRender()
    {
        cam.enabled = true;
    }

    public void DeactiveRender()
    {
        cam.enabled = false;
    }
}
