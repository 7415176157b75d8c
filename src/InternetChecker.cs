/*
 * Maintains the static isInternet flag that purchase code checks before contacting the store. For
 * a "release" build config, it starts connectivity checking, and the flag follows the Succeeded
 * and NotEstablished events, staying false until the first result. For any other build type, or no
 * config, the flag is set true at once.
 */
using UnityEngine;
using AMConfigsParser;
using AMEvents;

public class InternetChecker : MonoBehaviour
{
    public static bool isInternet;

    void Start()
    {
        AMBuildParams buildParams =
            AMParseJsonConfig.GetAMBuildParams();

        if(buildParams != null)
        {
            if(buildParams.build_type == "release")
            {
                Internet.StartInternetChecking(
                    string.Empty,
                    5);
            }
            else
            {
                Succeeded();
            }
        }
        else
        {
            Succeeded();
        }
    }

    private void OnEnable()
    {
        Internet.Succeeded +=
            Succeeded;
        Internet.NotEstablished +=
            NotEstablished;
    }

    private void OnDisable()
    {
        Internet.Succeeded -=
            Succeeded;
        Internet.NotEstablished -=
            NotEstablished;
    }

    private void Succeeded()
    {
        isInternet = true;
    }

    private void NotEstablished()
    {
        isInternet = false;
    }
}
