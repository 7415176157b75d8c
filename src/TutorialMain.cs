/*
 * Runs the tutorial as a chain of guarded steps over the grid of triangles. Init makes every
 * triangle inactive and points to the first colour button. Each InitStep then enables only the
 * triangles in its coordinate list. DrawTriangle counts drawn triangles to move on to the next
 * button, and Move and Zoom add up gesture distance until the move and zoom steps finish and
 * endTutorial fires. SetMatrix must run before Init or any InitStep, because they read the grid.
 * The isInit flags stop a step from running twice, and isRun stops any step from starting before
 * Init.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Grid coordinates, row i and column j, that are compared with the matrix indices.
/// </summary>
[System.Serializable]
public class TriangleCoordinate {
  public int i;
  public int j;
}

public class TutorialMain : MonoBehaviour {
  private bool isRun;

  /// <summary>
  /// Starts at -1 so that the first draw makes it 0.
  /// </summary>
  private int countDrawTriangle = -1;

  public WinState winState;
  public TouchState touchState;
  public GameObject colorButton_1;
  public GameObject colorButton_2;
  public GameObject colorButton_3;
  public bool readyStep0;
  public bool isInit0;
  public bool readyStep1;
  public bool isInit1;
  public bool readyStep2;
  public bool isInit2;
  public bool readyStep3;
  public bool isInit3;
  public bool readyStep4;
  public bool isInit4;
  public TutorialAnimator tutorialAnimator;
  public TutorialControllerUI tutorialControllerUI;

  public TriangleCoordinate[] topTriangles;
  public TriangleCoordinate[] leftTriangles;
  public TriangleCoordinate[] rightTriangles;

  private Transform[][] matrix;
  public UnityEvent endTutorial;
  private float distanceMove;
  private float distanceZoom;

  public void Init() {
    isRun = true;
    tutorialControllerUI.ActiveColorButton1();
    tutorialAnimator.ButtonMask_1();

    Triangle triangle = null;
    for (int i = 0; i < matrix.Length; i++) {
      for (int j = 0; j < matrix[i].Length; j++) {
        triangle = matrix[i][j].GetComponent<Triangle>();
        triangle.isActive = false;
      }
    }

    winState.isActive = false;
  }

  public void DrawTriangle(Transform triangle) {
    // After N draws in a step the count is N-1; with 5 top triangles, the fifth draw makes it 4,
    // which is 5-1.
    countDrawTriangle++;
    
    // Reaching the count for the top triangles enables the second colour button.
    if(isInit0 && !readyStep0 && countDrawTriangle == topTriangles.Length - 1) {
      readyStep0 = true;
      tutorialControllerUI.ActiveColorButton2();
      tutorialAnimator.ButtonMask_2();
    }

    if(isInit1 && !readyStep1 && countDrawTriangle == rightTriangles.Length - 1) {
      readyStep1 = true;
      tutorialControllerUI.ActiveColorButton3();
      tutorialAnimator.ButtonMask_3();
    }

    if(isInit2 && !readyStep2 && countDrawTriangle == leftTriangles.Length - 1) {
      readyStep2 = true;
      tutorialAnimator.DrawEnd();
      InitStep3();
    }
  }

  /// <summary>
  /// Adds up the length of each drag; once the total passes 1000, InitStep4 runs, and its guard
  /// makes any later calls do nothing.
  /// </summary>
  public void Move(Vector2 delta) {
    distanceMove += delta.magnitude;
    if (distanceMove > 1000f) {
      InitStep4();
    }
  }

  public void Zoom(float value) {
    // Zoom amounts are added as absolute values from every call, even before step 4 starts, so
    // zooming in and out both count.
    distanceZoom += Mathf.Abs(value);
    // Ends the tutorial only once, when the zoom step has started and the total passes 1000.
    if (isInit4 && !readyStep4 && distanceZoom > 1000f) {
      readyStep4 = true;
      End();
      endTutorial.Invoke();
    }
  }

  public void SetMatrix(Transform[][] matrix) {
    this.matrix = matrix;
  }

  public void InitStep0() {
    // Skips the step if it has already run or if Init has not yet run.
    if (isInit0 || isRun == false) {
      return;
    }

    isInit0 = true;
    // Resets the draw counter so that this step's threshold counts only its own draws.
    countDrawTriangle = -1;

    Triangle triangle = null;
    for (int i = 0; i < matrix.Length; i++) {
      for (int j = 0; j < matrix[i].Length; j++) {
        triangle = matrix[i][j].GetComponent<Triangle>();
        // Every triangle is first made inactive, so only the top triangles stay drawable.
        triangle.isActive = false;
        bool isTop = IsTop(i, j);
        if(isTop) {
          triangle.isActive = true;
        }
      }
    }

    tutorialAnimator.GridMaskTop();
  }

  public void InitStep1() {
    if (isInit1 || isRun == false) {
      return;
    }

    isInit1 = true;
    countDrawTriangle = -1;

    Triangle triangle = null;
    for (int i = 0; i < matrix.Length; i++) {
      for (int j = 0; j < matrix[i].Length; j++) {
        triangle = matrix[i][j].GetComponent<Triangle>();
        triangle.isActive = false;
        bool isLeft = IsLeft(i, j);
        if(isLeft) {
          triangle.isActive = true;
        }
      }
    }

    tutorialAnimator.GridMaskLeft();
  }

  public void InitStep2() {
    if (isInit2 || isRun == false) {
      return;
    }

    isInit2 = true;
    countDrawTriangle = -1;

    Triangle triangle = null;
    for (int i = 0; i < matrix.Length; i++) {
      for (int j = 0; j < matrix[i].Length; j++) {
        triangle = matrix[i][j].GetComponent<Triangle>();
        triangle.isActive = false;
        bool isRight = IsRight(i, j);
        if(isRight) {
          triangle.isActive = true;
        }
      }
    }

    tutorialAnimator.GridMaskRight();
  }

  public void InitStep3() {
    if (isInit3 || isRun == false) {
      return;
    }

    isInit3 = true;
    // Drawing is turned off and moving turned on, so Move starts adding up distance.
    touchState.activeDraw = false;
    touchState.activeMove = true;
    tutorialAnimator.MoveHand();
  }

  public void InitStep4() {
    if (isInit4 || isRun == false) {
      return;
    }

    isInit4 = true;
    touchState.activeZoom = true;
    tutorialAnimator.ZoomHand();
  }

  private void End() {
    tutorialAnimator.End();
  }

  /// <summary>
  /// A linear search of the coordinate list; an empty list never matches.
  /// </summary>
  private bool IsTop(int i, int j) {
    for (int k = 0; k < topTriangles.Length; k++) {
      if (topTriangles[k].i == i && topTriangles[k].j == j) {
        return true;
      }
    }
    return false;
  }

  private bool IsLeft(int i, int j) {
    for (int k = 0; k < leftTriangles.Length; k++) {
      if (leftTriangles[k].i == i && leftTriangles[k].j == j) {
        return true;
      }
    }
    return false;
  }

  private bool IsRight(int i, int j) {
    for (int k = 0; k < rightTriangles.Length; k++) {
      if (rightTriangles[k].i == i && rightTriangles[k].j == j) {
        return true;
      }
    }
    return false;
  }
}
