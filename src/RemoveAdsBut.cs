/*
 * Remove-ads button whose click calls IAP.crossPurchase. While enabled, it polls InitSceneLoader
 * every 0.1 s of real time and hides itself once ads are disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RemoveAdsBut : MonoBehaviour
{
    private Coroutine manager;

    void Start ()
    {
        Init ();
    }

    private void Init ()
    {
         // Added in Start, which runs once, so repeated enables do not stack listeners. A Button
         // is required on this object.
         gameObject.GetComponent <Button> ().onClick.AddListener (Purchase);
    }

    void OnEnable ()
    {
        if(manager != null)
        {
            StopCoroutine (manager);
        }
        manager = StartCoroutine (Manager ());
    }

    void OnDisable ()
    {
        if(manager != null)
        {
            StopCoroutine (manager);
        }
    }

    private void OnClick ()
    {
        Purchase ();
    }

    private void Purchase ()
    {
        IAP.crossPurchase();
    }

    private IEnumerator Manager ()
    {
        while(true)
        {
            // With no InitSceneLoader present, the button stays visible and keeps polling.
            if(InitSceneLoader.Instance != null)
            {
                if (InitSceneLoader.Instance.IsDisableAd ())
                {
                    gameObject.SetActive (false);
                }
            }

            if (!gameObject.activeInHierarchy)
            {
                break;
            }
            yield return new WaitForSecondsRealtime (0.1f);
        }
    }
}
