/*
 * Moves the tutorial animators through fixed stages by setting bool parameters, so each transition
 * depends on the animator controllers' parameter names.
 */
using UnityEngine;

public class TutorialAnimator : MonoBehaviour {
  public Animator tutorialAnimator;
  public Animator handAnimator;
  public Animator moveHandAnimator;
  public Animator zoomHandAnimator;

  /// <summary>
  /// The order runs ButtonMask_1, GridMaskTop, ButtonMask_2, GridMaskLeft, ButtonMask_3,
  /// GridMaskRight, DrawEnd, then MoveHand, ZoomHand and End.
  /// </summary>
  public void ButtonMask_1() {
    tutorialAnimator.SetBool("ButtonMask_1", true);
    handAnimator.SetBool("button_1_move", true);
  }

  public void GridMaskTop() {
    // Each grid step clears the button mask flag that came before it and stops the hand motion for
    // that button.
    tutorialAnimator.SetBool("ButtonMask_1", false);
    tutorialAnimator.SetBool("GridMask_Top", true);
    handAnimator.SetBool("button_1_move", false);
  }

  public void ButtonMask_2() {
    tutorialAnimator.SetBool("ButtonMask_2", true);
    // Each button step after the first clears the grid flag set by the step before it.
    tutorialAnimator.SetBool("GridMask_Top", false);
    handAnimator.SetBool("button_2_move", true);
  }

  public void GridMaskLeft() {
    tutorialAnimator.SetBool("ButtonMask_2", false);
    tutorialAnimator.SetBool("GridMask_Left", true);
    handAnimator.SetBool("button_2_move", false);
  }

  public void ButtonMask_3() {
    tutorialAnimator.SetBool("ButtonMask_3", true);
    tutorialAnimator.SetBool("GridMask_Left", false);
    handAnimator.SetBool("button_3_move", true);
  }

  public void GridMaskRight() {
    tutorialAnimator.SetBool("ButtonMask_3", false);
    tutorialAnimator.SetBool("GridMask_Right", true);
    handAnimator.SetBool("button_3_move", false);
  }

  public void DrawEnd() {
    tutorialAnimator.SetBool("GridMask_Right", false);
    handAnimator.SetBool("end", true);
  }

  public void MoveHand() {
    // The object is activated before the bool is set.
    moveHandAnimator.gameObject.SetActive(true);
    moveHandAnimator.SetBool("active", true);
  }

  public void ZoomHand() {
    // The move hint is hidden when the zoom hint appears, so only one hand shows at a time.
    moveHandAnimator.gameObject.SetActive(false);
    zoomHandAnimator.gameObject.SetActive(true);
    zoomHandAnimator.SetBool("active", true);
  }
  
  public void End() {
    zoomHandAnimator.gameObject.SetActive(false);
  }
}
