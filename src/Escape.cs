/*
 * The handler picked by escape priority invokes escEvent first, then clicks button if assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Escape : MonoBehaviour
{
	public int priority;
	public Button button;

	// Event
	public UnityEvent escEvent;

	public void OnEscape()
	{
		escEvent.Invoke();
		if(button != null)
		{
			button.onClick.Invoke();
		}
	}
}
