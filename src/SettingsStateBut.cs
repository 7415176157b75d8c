/*
 * Drives a mute button from its slider: the active or inactive image follows the volume, and a
 * click toggles between muted and mid volume.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsStateBut : MonoBehaviour {
  public Slider slider;
  public GameObject activeImage;
  public GameObject deactiveImage;

  void Awake() {
    slider.onValueChanged.AddListener(SetVolume);
    GetComponent<Button>().onClick.AddListener(OnClick);
  }

  public void SetVolume(float volume) {
    // A volume at or below the slider minimum counts as muted.
    if (volume<=slider.minValue) {
      DeactiveButton();
    } else {
      ActiveButton();
    }
  }

  private void OnClick() {
    if (slider.value<=slider.minValue) {
      // Unmuting goes to the middle of the range; with a minimum of -80 and a maximum of 0 that is
      // -40.
      slider.value = (slider.minValue + slider.maxValue) / 2f;
      ActiveButton();
    } else {
      slider.value = slider.minValue;
      DeactiveButton();
    }
  }

  public void ActiveButton() {
    activeImage.SetActive(true);
    deactiveImage.SetActive(false);
  }

  public void DeactiveButton() {
    activeImage.SetActive(false);
    deactiveImage.SetActive(true);
  }
}
