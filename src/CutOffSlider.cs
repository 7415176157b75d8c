/*
 * Makes a scrollbar drive a soft mask's CutOff, copying the bar's value each time it changes.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("Scripts/SoftAlphaUIMask/UI/Demo/CutOffSlider")]
public class CutOffSlider : MonoBehaviour {
  [Tooltip("The SoftMaskScript that you want to alter the CutOff value for")]
  public RandomchaosLtd.SAUIM.SoftMaskScript SoftMask;

  private Scrollbar sb;

  private void Start() {
    sb = GetComponent<Scrollbar>();
    sb.onValueChanged.AddListener(delegate (float v) {
      SoftMask.CutOff = sb.value;
    });
  }
}
