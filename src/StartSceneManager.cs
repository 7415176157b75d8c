/*
 * Runs a startup loading screen that fills a progress bar, percentage text and countdown over
 * totalTime * deltaTime seconds through a LeanTween value tween. Near the end it shows an
 * interstitial ad and loads the next scene in build order. Start skips the tween and loads at once
 * when InitSceneLoader reports ads disabled or test is set. The isLoadNextScene flag keeps the ad
 * and scene load from firing twice, and a remove-ads purchase click also ends the wait early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class StartSceneManager : MonoBehaviour
{
    private static StartSceneManager _instance;
    /// <summary>
    /// Lazily finds the scene's instance on first access and caches it; it stays null if none
    /// exists.
    /// </summary>
    public static StartSceneManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (StartSceneManager)FindObjectOfType(typeof(StartSceneManager));
            }

            return _instance;
        }
    }

    private bool isClick;
    public Image progressSlider;
    public Text progressText;
    public Text progressTimer;
    public bool test;

    public int totalTime = 20;
    public int timeShowInterstitial = 6;
    private bool isLoadNextScene;
    private float progressLoad;
    private Coroutine loader;
    public float deltaTime = 1.2f;

    public bool isShowProgressSlider;
    public bool isShowProgressText;
    public bool isShowProgressTimer;

    void Start()
    {
        Init();

        // && binds tighter than ||, so test alone forces the immediate load.
        if (InitSceneLoader.Instance != null && InitSceneLoader.Instance.IsDisableAd() || test)
        {
            isLoadNextScene = true;
            LoadNextScene();
        }
        else
        {
            // With the defaults, the tween calls Progress with values from 0 to 1 over 20 * 1.2 =
            // 24 seconds.
            LeanTween.value(this.gameObject, Progress, 0, 1, totalTime * deltaTime);
        }
    }

    private void Init()
    {
        if (isShowProgressText) ShowProgressText(0);
        if (isShowProgressSlider) ShowProgressSlider(0);
        if (isShowProgressTimer) ShowProgressTimer(totalTime);
    }

    private void Progress(float value)
    {
        // These are the whole seconds remaining: at value 0.72, 20 - 14 = 6 still shows progress,
        // but at 0.75, 20 - 15 = 5 falls below 6 and triggers the ad.
        int time = totalTime - (int)(value * totalTime);
        if (time >= timeShowInterstitial && !isClick)
        {
            ShowProgress(value);
        }
        else if (!isLoadNextScene)
        {
            // The flag is set first, so later tween callbacks skip both branches.
            isLoadNextScene = true;
            ShowInterstitial();
            LoadNextScene();
        }
    }

    private void ShowProgress(float progress)
    {
        if (isShowProgressText) ShowProgressText(progress);
        if (isShowProgressSlider) ShowProgressSlider(progress);
        if (isShowProgressTimer)
        {
            int time = totalTime - (int)(progress * totalTime);
            ShowProgressTimer(time);
        }
    }

    public void RemoveAdsClick()
    {
        if (InternetChecker.isInternet && IAP.isInitialized)
        {
            IAP.crossPurchase.Invoke();
            // Once isClick is set, any later tween callback skips the progress display.
            isClick = true;
            isLoadNextScene = true;
            LoadNextScene();
        }
        else { InternetCheckerMessageManager.Instance.ShowMessage(); }

    }

    IEnumerator Loader()
    {
        yield return new WaitForSecondsRealtime(deltaTime);
        // Counts down from totalTime, and shows the ad once i reaches totalTime -
        // timeShowInterstitial, which is 14 with the defaults.
        for (int i = totalTime; i > 0; i--)
        {
            yield return StartCoroutine(WaitForRealSeconds(deltaTime));
            
            if (isShowProgressTimer) ShowProgressTimer(i);
            if (i <= totalTime - timeShowInterstitial && !isClick)
            {
                ShowInterstitial();
                LoadNextScene();
                break;
            }
        }

        
    }

    private void ShowProgressTimer(int time)
    {
        progressTimer.text = "Application will be launched in " +time;
    }

    private void ShowProgressText(float progress)
    {
        progressText.text = "LOADING " + (int)(progress * 100) + "%";
    }

    private void ShowProgressSlider(float progress)
    {
        progressSlider.fillAmount = progress;
    }
    private void ShowInterstitial()
    {
        AMEvents.Ad.Interstitial.Show();
        isLoadNextScene = true;
        print("show");
    }

    private void LoadNextScene()
    {
        print("LoadNextScene");
        if (isLoadNextScene || test)
        {
            // Requires a scene after this one in the build settings.
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }

    /// <summary>
    /// Waits on unscaled real time, so Time.timeScale does not stretch the delay.
    /// </summary>
    private IEnumerator WaitForRealSeconds(float delay)
    {
        float start = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup < start + delay)
        {
            yield return null;
        }
    }
}
