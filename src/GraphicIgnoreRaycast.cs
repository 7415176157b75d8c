/*
 * Turns a graphic's UI raycast hits on or off from one inspector flag, whatever the pointer
 * position.
 */
using UnityEngine;

[AddComponentMenu("Scripts/SoftAlphaUIMask/UI/Demo/GraphicIgnoreRaycast")]
public class GraphicIgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter {
  public bool AcceptMouse;

  public bool IsRaycastLocationValid(Vector2 screenPoint, Camera eventCamera) {
    return AcceptMouse;
  }
}
