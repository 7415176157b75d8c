/*
 * A UI target that logs, then asks Application.Quit to end the app.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{
	public void ApplicationQuit()
	{
		Debug.Log("EXIT");
		Application.Quit();
	}
}
