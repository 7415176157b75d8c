/*
 * Animates a row of indicator points so that only the one at the selected index is shown. The
 * selected point pops in by scaling from zero to 1.2 and then to 1, while every other point
 * shrinks to zero and is hidden. Each animation runs as a coroutine driving LeanTween tweens, and
 * no animation starts while the object is inactive in the hierarchy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PointsSelector : MonoBehaviour
{
    public Transform[] points;

    private Coroutine activePointAnim;
    private Coroutine deactivePointAnim;

    public void Select(int index)
    {
        for (int i = 0; i < points.Length; i++)
        {
            if (i == index)
            {
                ActivePoint(index);
            }
            else
            {
                DeactivePoint(i);
            }
        }
    }

    private void ActivePoint(int index)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        // Only one activation coroutine is tracked, so a new Select stops the previous pop,
        // possibly before its second tween.
        if (activePointAnim != null)
        {
            StopCoroutine(activePointAnim);
        }

        activePointAnim = StartCoroutine(ActivePointAnim(points[index].gameObject));
    }

    IEnumerator ActivePointAnim(GameObject point)
    {
        // Cancelling running tweens first keeps the pop and shrink animations from acting on the
        // same scale at once.
        LeanTween.cancel(point);
        point.transform.localScale = Vector3.zero;
        point.SetActive(true);

        LeanTween.scale(point, Vector3.one * 1.2f, 0.1f);
        yield return new WaitForSeconds(0.1f);
        LeanTween.scale(point, Vector3.one, 0.15f);
    }

    private void DeactivePoint(int index)
    {
        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        // Select starts one of these per non-selected point in the same frame, and each start
        // stops the one before it.
        if (deactivePointAnim != null)
        {
            StopCoroutine(deactivePointAnim);
        }

        deactivePointAnim = StartCoroutine(DeactivePointAnim(points[index].gameObject));
    }

    IEnumerator DeactivePointAnim(GameObject point)
    {
        LeanTween.cancel(point);
        LeanTween.scale(point, Vector3.zero, 0.1f);
        yield return new WaitForSeconds(0.1f);
        point.SetActive(false);
    }
}
