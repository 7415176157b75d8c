/*
 * Waits for the JSON config parser to finish, then sets the banner, test and screenshot flags from
 * the build parameters. It picks the languages present in both the project and build lists and
 * passes them to WordsSelectLanguage for localization. Afterwards it either loads the next scene
 * or destroys its own object, depending on the inspector toggle and the ParserTweeker settings.
 * The static flags keep their default of true until parsing finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using ConfigsParser;

public class StartParser : MonoBehaviour
{
    [Header("Менять ли следующую сцену по окончании работы парсера:")]
    public bool automaticlyLoadNextScene;

    private bool customCodeIsInitialized;
    private bool parsingIsFinished;

    #region Properties
    private static bool _banner = true;
    public static bool banner
    {
        get { return _banner; }
        private set { _banner = value; }
    }

    private static bool _screenshot = true;
    public static bool isScreenshot
    {
        get { return _screenshot; }
        private set { _screenshot = value; }
    }

    private static bool _isTest = true;
    public static bool isTest
    {
        get { return _isTest; }
        private set { _isTest = value; }
    }
    #endregion // Properties

    #region Constants
    const string BUILD_TYPE_TEST = "test";
    #endregion // Constants

    private void Start()
    {
        // Registers OnParsingFinished as the callback for the end of config parsing; the flags and
        // language choice are set there, not here.
        WebParseJsonConfig.isParseEnd(OnParsingFinished);
    }

    /*
	 * $ This method run after a command method "OnCustomCodeInitialized()" from "CustomCode.cs" class.
	*/
    void OnCustomCodeInitialized()
    {
        customCodeIsInitialized = true;
        TryShowStatus();
    }

    private void OnParsingFinished()
    {
        ParserTweeker.Log("OnParsingFinished");

        ProjectInfo pInfo = WebParseJsonConfig.GetProjectInfo();
        BuildParams bInfo = WebParseJsonConfig.GetBuildParams();

        banner = bInfo.hasBanner;
        isTest = bInfo.build_type.Equals(BUILD_TYPE_TEST);
        // Screenshot mode turns on when either the unlock flag is set or the build type is exactly
        // "screenshot".
        isScreenshot = bInfo.unlock || bInfo.build_type == "screenshot";

        // Intersect keeps the project list's order and drops duplicates, e.g. project {EN, DE, RU}
        // with build {DE, FR, DE} gives {DE}.
        string[] finalLang = pInfo.availableLanguages.Intersect(bInfo.language).ToArray();
        WordsSelectLanguage.SetWords(finalLang);

        parsingIsFinished = true;
        TryShowStatus();
    }

    void TryShowStatus()
    {
        // Goes straight to EndStartScene, so every caller ends the start scene at once.
        EndStartScene();
    }

    // #Visual
    void StartShowStatus()
    {
        string[] texts = new string[7];
        for (int i = 0; i < 7; i++)
        {
            texts[i] = string.Empty;
        }
    }

    // #Visual
    void ChangeStatus(string statusText, float speed)
    {

    }

    // #Visual
    void EndShowStatus()
    {
        EndStartScene();
    }

    private void EndStartScene()
    {
        ParserTweeker.Log("EndStartScene");

        // Loading the next scene takes precedence; the self-destroy branch runs only when
        // automatic loading is off.
        if (automaticlyLoadNextScene)
        {
            StartCoroutine(nextScene());
        }
        else if (ParserTweeker._shallDestroy)
        {
            StartCoroutine(ISelfDestroy());
        }
    }

    private IEnumerator ISelfDestroy()
    {
        yield return new WaitForSeconds(ParserTweeker._timeToDestroy);
        Destroy(gameObject);
    }

    private IEnumerator nextScene()
    {
        // A 0.1 second delay before loading the next build index; the object is destroyed
        // afterwards only if ParserTweeker allows it.
        yield return new WaitForSeconds(.1f);

        Application.LoadLevel(Application.loadedLevel + 1);

        if(ParserTweeker._shallDestroy) Destroy(gameObject);
    }
}
