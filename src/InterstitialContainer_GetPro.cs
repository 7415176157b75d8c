/*
 * Closes the interstitial window, then asks the manager for the pro version.
 */
using UnityEngine;

public class InterstitialContainer_GetPro : MonoBehaviour
{
    public void OnClick()
    {
        ShowInterstitialManager.Instance.HideWindow();

        ShowInterstitialManager.Instance.GetProVersion();
    }
}
