/*
 * Turns the scene's EventSystem on or off, so UI input can be blocked while chosen animations
 * play.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class InteractableState : MonoBehaviour {
  /// <summary>
  /// Holds the first instance to run Awake; later instances leave it as it is.
  /// </summary>
  private static InteractableState _instance;
  public static InteractableState Instance {
    get {
      return _instance;
    }
  }

  public string[] animationNameActive;
  public string[] animationNameDeactive;
  public EventSystem eventSystem;

  void Awake() {
    if (_instance == null) {
      _instance = this;
    }
  }

  void Start() {
    // UI input starts disabled until something calls Active.
    Deactive();
  }

  public void Active() {
    eventSystem.enabled = true;
  }

  /// <summary>
  /// Enables input only when the given name is listed in animationNameActive, so other animations
  /// leave input alone.
  /// </summary>
  public void Active(string animationName) {
    for (int i = 0; i < animationNameActive.Length; i++) {
      if(animationNameActive[i] == animationName) {
        Active();
        break;
      }
    }
  }

  public void Deactive() {
    eventSystem.enabled = false;
  }

  /// <summary>
  /// Same lookup against animationNameDeactive.
  /// </summary>
  public void Deactive(string animationName) {
    for (int i = 0; i < animationNameDeactive.Length; i++) {
      if(animationNameDeactive[i] == animationName) {
        Deactive();
        break;
      }
    }
  }
}
