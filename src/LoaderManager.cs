/*
 * Spins a loader image in ten 36-degree steps, one per 0.1 s of real time, so it keeps turning
 * when the time scale is zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LoaderManager : MonoBehaviour
{
    public GameObject loaderObj;

    void Start()
    {
        StartCoroutine(Manager());
    }

    IEnumerator Manager()
    {
        int index = 1;
        while(true)
        {
            // The index runs 2 to 10, then 1. At 10 the angle is -360, the same as 0, so the turn
            // closes.
            index++;
            if(index > 10)
            {
                index = 1;
            }
            loaderObj.transform.localEulerAngles = new Vector3(0, 0, -36 * index);
            yield return StartCoroutine (WaitForRealSeconds (0.1f));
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
