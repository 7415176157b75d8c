/*
 * Loops forever, bobbing two objects in turn: each rises 50 local units in half a second, drops
 * back, then waits two seconds before the other moves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimManager : MonoBehaviour
{
    public GameObject elem_0;
    public GameObject elem_1;

    void Start()
    {
        StartCoroutine(Manager());
    }

    IEnumerator Manager()
    {
        float posY = 0;
        while( true )
        {
            // The base height is re-read every cycle, but the 0.5 s drop has ended inside the 2 s
            // wait, so the value read is always the resting height and no drift builds up.
            posY = elem_0.transform.localPosition.y;
            LeanTween.moveLocalY(elem_0, posY + 50, 0.5f).setEase(LeanTweenType.easeOutQuad);
            yield return new WaitForSeconds(0.5f);
            LeanTween.moveLocalY(elem_0, posY, 0.5f).setEase(LeanTweenType.easeInQuad);

            yield return new WaitForSeconds(2f);

            posY = elem_1.transform.localPosition.y;
            LeanTween.moveLocalY(elem_1, posY + 50, 0.5f).setEase(LeanTweenType.easeOutQuad);
            yield return new WaitForSeconds(0.5f);
            LeanTween.moveLocalY(elem_1, posY, 0.5f).setEase(LeanTweenType.easeInQuad);

            yield return new WaitForSeconds(2f);
        }
    }
}
