/*
 * Loads the levels at start and selects a level only when the tutorial is not yet complete.
 */
using UnityEngine;

public class TutorialLoadLevel : MonoBehaviour {
  public TutorialCompleteState tutorialCompleteState;
  public LevelState levelState;
  public Levels levels;

  void Start() {
    Init();
  }

  void Init(){
    levels.Init();
    bool isComplete = tutorialCompleteState.IsComplete();
    if (!isComplete) {
      levelState.SelectLevel();
    }
  }
}
