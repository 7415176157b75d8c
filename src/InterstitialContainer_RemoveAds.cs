/*
 * Button handler that only forwards the click to IAP.crossPurchase.
 */
using UnityEngine;

public class InterstitialContainer_RemoveAds : MonoBehaviour
{
    public void OnClick()
    {
        IAP.crossPurchase();
    }
}
