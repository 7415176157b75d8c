/*
 * Shows the interstitial window whenever the app loses focus or is paused; regaining focus or
 * resuming does nothing here.
 */
using UnityEngine;

public class InterstitialContainer_FocusManager : MonoBehaviour 
{
	void OnApplicationFocus(bool isFocus)
	{
		if (isFocus == false) 
		{
			ShowInterstitialManager.Instance.ShowWindow();
		}
	}

	void OnApplicationPause(bool isPause)
	{
		if (isPause) 
		{
			ShowInterstitialManager.Instance.ShowWindow();
		}
	}
}
