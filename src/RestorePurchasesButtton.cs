/*
 * Restore-purchases button that adds its own click listener in Start, and that listener calls
 * IAP.restorePurchases. While enabled, it polls InitSceneLoader every 0.1 s of real time and hides
 * itself for paid builds or Android runs. It also holds a routine that sets its label from the
 * system language.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RestorePurchasesButtton : MonoBehaviour
{
    Coroutine manager;

    void Start ()
    {
        Init ();
    }

    private void Init ()
    {
        // Needs a Button on the same object. It is added in Start, which runs once, so repeated
        // enables do not stack listeners.
        gameObject.GetComponent<Button> ().onClick.AddListener (RestorePurchases);
    }

    void OnEnable()
    {
        if (gameObject.activeInHierarchy)
        {
            manager = StartCoroutine (Manager ());
        }
    }

    void OnDisable()
    {
        if (manager != null)
        {
            StopCoroutine (manager);
        }
    }

    private void RestorePurchases()
    {
        // Throws when no IAP component is enabled, because the static delegate is then null.
        IAP.restorePurchases ();
    }

    private IEnumerator Manager ()
    {
        while(true)
        {
            if(InitSceneLoader.Instance != null)
            {
                // Either flag hides the button. After SetActive(false), the activeInHierarchy test
                // below ends the loop.
                if (InitSceneLoader.Instance.isPaid || InitSceneLoader.Instance.isGoogle)
                {
                    gameObject.SetActive (false);
                }
            }

            if (!gameObject.activeInHierarchy)
            {
                break;
            }
            yield return new WaitForSecondsRealtime (0.1f);
        }
    }

    /// <summary>
    /// Chooses the label by system language, with English for any language without a case. The
    /// result goes to the Text on child 0, which must exist.
    /// </summary>
    private void Localization()
    {
        string nameBut = string.Empty;
        SystemLanguage lang = Application.systemLanguage;

        switch(lang)
        {
             case SystemLanguage.German:
            nameBut = "Einkäufe wiederherstelllen";
            break;
                 case SystemLanguage.French:
            nameBut = "restaurer les achats";
            break;


                         case SystemLanguage.Chinese:
            nameBut = "恢复购买";
            break;
                         case SystemLanguage.Spanish:
            nameBut = "Restaurar las compras";
            break;

                        default:
            nameBut = "Restore purchases";
            break;
            case (SystemLanguage.Russian):
            nameBut = "Восстановить покупки";
            break;
            case (SystemLanguage.Japanese):
            nameBut = "購入を復元";
            break;
            case (SystemLanguage.Korean):
            nameBut = "구입 회복";
            break;
            case (SystemLanguage.Portuguese):
            nameBut = "Restaurar as compras";
            break;
            case (SystemLanguage.Italian):
            nameBut = "Ripristina gli acquisti";
            break;
        }

        gameObject.transform.GetChild(0).gameObject.GetComponent<Text>().text = nameBut;
    }
}
