/*
 * Pulses the object's scale between maxScale and minScale while enabled. It uses tweens that
 * ignore time scale and real-time waits of the same lengths, so the pulse continues during a
 * pause.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RemoveAdsAnim : MonoBehaviour
{
    public Vector3 minScale;
    public Vector3 maxScale;

    public float timeToMin = 0.5f;
    public float timeToMax = 0.5f;

    void OnEnable ()
    {
        // A new loop starts on each enable. Deactivating the GameObject stops its coroutines, so
        // loops do not pile up that way.
        StartCoroutine (Manager ());
    }

    IEnumerator Manager ()
    {
        while(true)
        {
            LeanTween.scale (gameObject, maxScale, timeToMax).setIgnoreTimeScale (true);
            yield return StartCoroutine (WaitForRealSeconds (timeToMax));
            LeanTween.scale (gameObject, minScale, timeToMin).setIgnoreTimeScale (true);
            yield return StartCoroutine (WaitForRealSeconds (timeToMin));
        }
    }

    IEnumerator WaitForRealSeconds (float delay)
    {
        float start = Time.realtimeSinceStartup;
        while(Time.realtimeSinceStartup < start + delay)
        {
            yield return null;
        }
    }
}
