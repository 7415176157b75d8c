/*
 * Calls Init on each listed volume manager once the scene starts.
 */
using UnityEngine;

namespace StartScene {
  public class SettingsInitManager : MonoBehaviour {
    public AudioVolumeManager[] audioVolumeManagers;

    void Start() {
      foreach(AudioVolumeManager vMan in audioVolumeManagers) {
        vMan.Init();
      }
    }
  }
}
