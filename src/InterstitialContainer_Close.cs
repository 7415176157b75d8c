/*
 * Closes the interstitial window, then shows the interstitial through the same manager.
 */
using UnityEngine;

public class InterstitialContainer_Close : MonoBehaviour
{
    public void OnClick()
    {
        ShowInterstitialManager.Instance.HideWindow();

		ShowInterstitialManager.Instance.ShowInterstitial();
    }
}
