/*
 * Narrows tutorial input to a single colour button, blocking the other listed buttons and touch
 * moving and zooming.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialControllerUI : MonoBehaviour {
  public Button[] buttonsBlock;
  public Button colorButton1;
  public Button colorButton2;
  public Button colorButton3;
  public TouchState touchState;

  public void ActiveColorButton1() {
    DeactiveButtons();
    colorButton1.interactable = true;
    colorButton2.interactable = false;
    colorButton3.interactable = false;
  }

  public void ActiveColorButton2() {
    DeactiveButtons();
    colorButton1.interactable = false;
    colorButton2.interactable = true;
    colorButton3.interactable = false;
  }

  public void ActiveColorButton3() {
    DeactiveButtons();
    colorButton1.interactable = false;
    colorButton2.interactable = false;
    colorButton3.interactable = true;
  }

  /// <summary>
  /// Each ActiveColorButton method calls this first, so every block button and the move and zoom
  /// gestures are off before one colour button is enabled.
  /// </summary>
  public void DeactiveButtons() {
    for (int i = 0; i < buttonsBlock.Length; i++) {
      buttonsBlock[i].interactable = false;
    }
    touchState.activeMove = false;
    touchState.activeZoom = false;
  }
}
