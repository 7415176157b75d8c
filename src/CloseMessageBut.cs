/*
 * The button handler closes the message through InternetCheckerMessageManager.
 */
using UnityEngine;

public class CloseMessageBut : MonoBehaviour
{
	public void ShowMessage()
	{
		InternetCheckerMessageManager.Instance.CloseMessage();
	}
}
