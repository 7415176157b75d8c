/*
 * Pulses an object's scale between maxScale and minScale while enabled, in unscaled time for both
 * tweens and waits so it keeps going during a pause.
 */
using UnityEngine;
using System.Collections;

public class InterstitialContainer_ScaleBut : MonoBehaviour
{
    public Vector3 minScale = new Vector3();
    public Vector3 maxScale = new Vector3();

    public float toMinScaleTime = 1f;
    public float toMaxScaleTime = 1;

    Coroutine butAnim;

    void OnEnable()
    {
        butAnim = StartCoroutine(ButAnim());
    }

    void OnDisable()
    {
        if (butAnim != null)
        {
            StopCoroutine(butAnim);
        }
    }

    IEnumerator ButAnim()
    {
        while (true)
        {
            LeanTween.scale(gameObject, maxScale, toMaxScaleTime).setIgnoreTimeScale(true);
            // Waiting for the tween's length lets it finish before the next one begins; with both
            // times at 1, a full pulse takes two seconds.
            yield return StartCoroutine(WaitForRealSeconds(toMaxScaleTime));
            LeanTween.scale(gameObject, minScale, toMinScaleTime).setIgnoreTimeScale(true);
            yield return StartCoroutine(WaitForRealSeconds(toMinScaleTime));
        }
    }

    IEnumerator WaitForRealSeconds(float delay)
    {
    float start=Time.realtimeSinceStartup;
    while(Time.realtimeSinceStartup<start+delay)
    {
    yield return null;
     }
    }
}
