using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PanelItem
{
	public Panel panel;
	public string key;
}

/// <summary>
/// Opens and closes panels by key; the key has to equal a PanelItem.key in list exactly.
/// </summary>
public class PanelMain : MonoBehaviour {
	private static PanelMain _instance;
	[HideInInspector]
	public List<PanelItem> list;

	public Stack <string> panelStack = new Stack<string>();

	public static PanelMain Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (PanelMain)FindObjectOfType(typeof(PanelMain));
			}
			return _instance;
		}
	}

	public void Active(string keyPanel)
	{
		int indexP = IndexPanel (keyPanel);
		if (indexP == -1) {
			print ("Панели нету: " + keyPanel);
			return;
		}

		// A key is pushed on every successful open and popped by PrevPanel; closing a panel by its
		// key alone leaves it stacked.
		panelStack.Push (keyPanel);

		list [indexP].panel.Active ();
	}

	/// <summary>
	/// An unknown key only prints a message and returns, with no exception.
	/// </summary>
	public void Deactive(string keyPanel)
	{
		int indexP = IndexPanel (keyPanel);
		if (indexP == -1) {
			print ("Панели нету: " + keyPanel);
			return;
		}
		list [indexP].panel.Deactive ();
	}

	/// <summary>
	/// Linear search by exact string match; returns -1 when the key is absent, and the first match
	/// wins if keys repeat.
	/// </summary>
	int IndexPanel(string keyPanel)
	{
		for (int i = 0; i < list.Count; i++) {
			if (keyPanel == list [i].key)
				return i;
		}
		return -1;
	}

	public void PrevPanel(){
		// Pop throws on an empty stack, so PrevPanel needs an earlier Active call for each call.
		var currentPanel = panelStack.Pop ();
		Deactive (currentPanel);
	}
}
