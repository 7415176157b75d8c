/*
 * Keeps the tutorial's completed flag as the integer 1 in PlayerPrefs.
 */
using UnityEngine;

public class TutorialCompleteState : MonoBehaviour {
  public bool IsComplete() {
    // A missing key reads as 0, so the tutorial counts as incomplete.
    if (PlayerPrefs.GetInt("tutorialComplete")==1) {
      return true;
    } else {
      return false;
    }
  }

  public void Complete() {
    PlayerPrefs.SetInt("tutorialComplete",1);
  }

}
