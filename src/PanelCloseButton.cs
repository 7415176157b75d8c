/*
 * Closes the panel registered in PanelMain under keyPanel when this object's Button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelCloseButton : MonoBehaviour {
	public string keyPanel = string.Empty;
	// Use this for initialization
	void Start () {
		GetComponent<Button>().onClick.AddListener(OnClick);
	}

	void OnClick()
	{
		PanelMain.Instance.Deactive(keyPanel);
	}
}
