/*
 * Hides its own object when InitSceneLoader reports a paid build or an Android (isGoogle) run.
 * While enabled, it re-checks every 0.1 s of real time; enabling restarts the loop and disabling
 * stops it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Paid_DeactiveObject : MonoBehaviour
{
    private Coroutine manager;

    void OnEnable()
    {
        if (manager != null)
        {
            StopCoroutine(manager);
        }
        manager = StartCoroutine(Manager());
    }

    void OnDisable()
    {
        if (manager != null)
        {
            StopCoroutine(manager);
        }
    }

    private IEnumerator Manager ()
    {
        while(true)
        {
            if(InitSceneLoader.Instance.isPaid || InitSceneLoader.Instance.isGoogle)
            {
                gameObject.SetActive (false);
            }

            // This ends the loop after the SetActive call above, and also when a parent is
            // inactive.
            if (!gameObject.activeInHierarchy)
            {
                break;
            }
            yield return StartCoroutine (WaitForRealSeconds (0.1f));
        }
    }

    private IEnumerator WaitForRealSeconds (float delay)
    {
        float start = Time.realtimeSinceStartup;
        while(Time.realtimeSinceStartup < start + delay)
        {
            yield return null;
        }
    }
}
