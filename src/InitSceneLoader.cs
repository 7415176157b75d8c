/*
 * Loads the next scene by build index once initialization ends, either on the EndInit event or at
 * Start when isTest is set. isPaid, a saved firstStart flag and IsDisableAd choose between an
 * offset of one and two. Other components read its flags through the lazily found Instance.
 */
using AMEvents;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class InitSceneLoader : MonoBehaviour
{
    private static InitSceneLoader _instance;
    public static InitSceneLoader Instance
    {
        get
        {
            if(_instance == null)
            {
                // Cached after the first scene search. It returns null when no such component
                // exists.
                _instance = (InitSceneLoader)FindObjectOfType(typeof(InitSceneLoader));
            }
            return _instance;
        }
    }

    public bool isGoogle;
    public bool isTest;
    public bool isActiveStartScene;
    public bool isPaid = true;


    private void Start()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            isGoogle = true;
        }

        if (isTest)
        {
            Load();
        }
    }

    private void OnEnable()
    {
        AMEvents.AMEvents.EndInit +=
            Load;
    }

    private void OnDisable()
    {
        AMEvents.AMEvents.EndInit -=
            Load;
    }

    private void Load()
    {
        if(isPaid)
        {
            AMEvents.Ad.Banner.DisableAd ();
        }

        if (isActiveStartScene)
        {
            // Loads the +2 scene when ads are off or on the first launch (firstStart not yet 1).
            // Only later launches with ads on load the +1 scene. For example, from index 0 the
            // first launch loads 2, and later ad-enabled launches load 1.
            if (IsDisableAd() || PlayerPrefs.GetInt("firstStart", 0) != 1)
            {
                PlayerPrefs.SetInt("firstStart", 1);
                Scene active = SceneManager.GetActiveScene ();
                SceneManager.LoadScene (active.buildIndex + 2);
            }
            else
            {
                Scene active = SceneManager.GetActiveScene ();
                SceneManager.LoadScene (active.buildIndex + 1);
            }
        }
        else
        {
            SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex + 2);
        }
    }

    public bool IsDisableAd ()
    {
        if (isPaid || (AMEvents.AMEvents.isInit && AMEvents.Ad.Banner.IsAdDisabled ()))
        {
            return true;
        }
        return false;
    }
}
