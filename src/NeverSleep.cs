/*
 * Stops the screen from dimming or sleeping, from Start onward.
 */
using UnityEngine;

public class NeverSleep : MonoBehaviour
{
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
}
