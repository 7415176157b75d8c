/*
 * Keeps one audio mixer group's volume in step with a slider: it restores the saved value, then on
 * each slider change saves it to PlayerPrefs, sets the mixer parameter and updates the mute
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class AudioVolumeManager : MonoBehaviour {
  Slider slider;
  public AudioMixer mixer;
  public GameObject[] buttons;
  public string nameGroup = string.Empty;

  void Awake() {
    Init();
  }

  public void Init() {
    slider = GetComponent<Slider>();

    // With no saved key this returns the -1 sentinel, and the slider then starts at its maximum.
    float volume = PlayerPrefs.GetFloat(nameGroup, -1f);
    
    if (volume == -1f) {
      volume = slider.maxValue;
    }

    VolumeEdit(volume);
    slider.value = volume;
    
    slider.onValueChanged.AddListener(VolumeEdit);
  }

  public void VolumeEdit(float volume) {
    // Any value at or below the slider minimum is stored and applied as -80, the mixer's silent
    // floor.
    if (volume <= slider.minValue) {
      PlayerPrefs.SetFloat (nameGroup, -80f);
      mixer.SetFloat(nameGroup, -80f);
    } else {
      PlayerPrefs.SetFloat (nameGroup, volume);
      mixer.SetFloat(nameGroup, volume);
    }

    foreach(GameObject button in buttons) {
      button.GetComponent<SettingsStateBut>().SetVolume(volume);
    }
  }
}
