/*
 * Holds the chosen paint color or face material together with a draw or clear mode, and applies
 * them. A color goes to a target's Image; the material goes to a target's MeshRenderer, with
 * events raised around the change. SelectColor and SelectMaterial set the choice. ActiveBorder
 * marks one button by showing only its border.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetColor : MonoBehaviour
{
    public Mode mode;
    public Color color;
    public Material faceMaterial;
    public GameObject[] borderButtons;
    public SelectTransformEvent selectTransformEvent;
    public SelectTransformEvent oldStateEvent;
    public SelectTransformEvent newStateEvent;

    public enum Mode
    {
        Draw,
        Clear
    }

    public void Set(GameObject targetImage)
    {
        targetImage.GetComponent<Image>().color = color;
    }

    public void Set(Transform targetImage)
    {
        // A target that already uses faceMaterial is skipped, so passing over it again raises no
        // events.
        if (targetImage.GetComponent<MeshRenderer>().sharedMaterial == faceMaterial)
        {
            return;
        }

        // oldStateEvent runs before the material swap and newStateEvent after it, so listeners can
        // read both sides; this order must stay.
        selectTransformEvent.Invoke(targetImage);
        oldStateEvent.Invoke(targetImage);
        targetImage.GetComponent<MeshRenderer>().material = faceMaterial;
        newStateEvent.Invoke(targetImage);
    }

    /// <summary>
    /// Turns the first child edge-on, swaps its material, turns it back, then shows or hides the
    /// target by mode. It does nothing while that child is already tweening.
    /// </summary>
    IEnumerator SetAnimation(Transform targetImage)
    {
        if (!LeanTween.isTweening(targetImage.transform.GetChild(0).gameObject))
        {
            if (targetImage.gameObject.activeInHierarchy)
            {
                LeanTween.rotateY(targetImage.transform.GetChild(0).gameObject, 90.0f, 0.05f);
                yield return new WaitForSeconds(0.05f);
            }

            targetImage.transform.GetChild(0).GetComponent<MeshRenderer>().material = faceMaterial;

            LeanTween.rotateY(targetImage.transform.GetChild(0).gameObject, -90.0f, 0.1f);

            yield return new WaitForSeconds(0.1f);

            if (mode == Mode.Draw)
            {
                targetImage.gameObject.SetActive(true);
            }
            else if (mode == Mode.Clear)
            {
                targetImage.gameObject.SetActive(false);
            }
        }


        yield return null;
    }

    public void SelectColor(Color color, Mode mode)
    {
        this.mode = mode;
        this.color = color;
    }

    public void SelectMaterial(Material faceMaterial, Mode mode)
    {
        this.mode = mode;
        this.faceMaterial = faceMaterial;
    }

    /// <summary>
    /// Hides every object in borderButtons, then shows the given one, which does not have to be in
    /// the array.
    /// </summary>
    public void ActiveBorder(GameObject borderButton)
    {
        for (int i = 0; i < borderButtons.Length; i++)
        {
            borderButtons[i].SetActive(false);
        }

        borderButton.SetActive(true);
    }
}
