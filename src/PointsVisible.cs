/*
 * Hides its object at start when IphoneX.IsIphoneX reports true.
 */
using UnityEngine;

public class PointsVisible : MonoBehaviour
{
    void Start()
    {
        Init();
    }

    private void Init()
    {
        if (IphoneX.IsIphoneX())
        {
            gameObject.SetActive(false);
        }
    }
}
