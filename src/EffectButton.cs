/*
 * Flickers an Image by tweening its alpha from the current value to a random target, in unscaled
 * time so it keeps running when the time scale is zero.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class EffectButton : MonoBehaviour 
{
    Image effectImage;

    void OnEnable()
    {
        effectImage = GetComponent<Image>();
        
        StartCoroutine(Manager());
    }

    IEnumerator Manager()
    {
        while (true)
        {
            float targetAlpha = Random.Range(0.75f, 1f);

            float timeEdit = Random.Range(0.05f, 0.1f);

            LeanTween.value(gameObject, AlphaEdit, effectImage.color.a, targetAlpha, timeEdit).setIgnoreTimeScale(true);

            // Waiting for the tween's own duration chains each flicker onto the previous one.
            yield return new WaitForSecondsRealtime(timeEdit);
        }
    }

    void AlphaEdit(float value)
    {
        Color color = effectImage.color;

        color.a = value;

        effectImage.color = color;
    }
}
