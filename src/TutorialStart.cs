/*
 * Starts the tutorial only on level 1 outside free mode, when the given animation name matches
 * this one.
 */
using UnityEngine;

public class TutorialStart : MonoBehaviour {
  public TutorialMain tutorialMain;
  public string animationName;

  public void Run(string animationName) {
    if (LevelSelector.Instance.IsFreeMode || LevelSelector.Instance.numberLevel!=1) {
      return;
    }
    print("init");
    if (this.animationName == animationName) {
      tutorialMain.Init();
    }
  }
}
