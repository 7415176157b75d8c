/*
 * On click, opens the panel registered under keyPanel through PanelMain, which also pushes that
 * key for PrevPanel.
 */
using UnityEngine;
using UnityEngine.UI;
public class PanelOpenButton : MonoBehaviour
{
	public string keyPanel = string.Empty;
	// Use this for initialization
	void Start()
	{
		GetComponent<Button>().onClick.AddListener(OnClick);
	}

	void OnClick()
	{
		PanelMain.Instance.Active(keyPanel);
	}


}
