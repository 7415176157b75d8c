/*
 * Lets a Button pick a paint material: on click it sends faceMaterial and mode through
 * selectColorEvent, unless isActveButton is false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

[System.Serializable]
public class SelectColorEvent : UnityEvent<Material, SetColor.Mode>
{
}

public class SelectColorButton : MonoBehaviour {
    public SetColor.Mode mode;
    public SelectColorEvent selectColorEvent;
   
    private Image image;
    public Color color;
    public Material faceMaterial;
    public bool isGetImageColor = true;

	public bool isActveButton = true;

	void Start () {
		Init();
	}
	
	void Init()
    {
        GetComponent<Button>().onClick.AddListener(SelectColor);
        // When set, the inspector's color is replaced by the Image's color at Start.
        if(isGetImageColor)
        {
            image = GetComponent<Image>();
            color = image.color;
        }
    }

    public void SelectColor()
    {
		if (!isActveButton)
			return;
		
        selectColorEvent.Invoke(faceMaterial, mode);
    }
}
