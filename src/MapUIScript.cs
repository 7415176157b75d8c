/*
 * Moves a mask pointer to the mouse every frame and shows or hides the map when the M key is
 * released.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Scripts/SoftAlphaUIMask/UI/Demo/MapUIScript")]
public class MapUIScript : MonoBehaviour {
  public RectTransform maskPointer;
  public GameObject Map;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
    this.maskPointer.position = Input.mousePosition;

    if (Input.GetKeyUp(KeyCode.M))
      this.Map.SetActive(!(this.Map.gameObject.activeInHierarchy));
	}
}
