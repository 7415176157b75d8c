/*
 * Hides the button at Start if ads are already disabled; this is checked only once. Clicks go to
 * StartSceneManager when one exists.
 */
using UnityEngine;

public class RemoveAdsStartSceneBut : MonoBehaviour
{
    void Start()
    {
        if (InitSceneLoader.Instance != null)
        {
            if (InitSceneLoader.Instance.IsDisableAd ())
            {
                gameObject.SetActive(false);
            }
        }
    }


    public void Purchase()
    {
        if (StartSceneManager.Instance != null)
        {
            StartSceneManager.Instance.RemoveAdsClick ();
        }
    }
}
