/*
 * Controls an offer window and interstitial ads. ShowWindow opens the window only when IsReady
 * holds. Completing purchaseID hides the window; a failed purchase while the window is up hides it
 * and shows an interstitial instead. Showing an interstitial clears the shared timer's readiness,
 * and closing one restarts that timer, so ads are spaced by it. Nothing is ready until initTimer
 * real seconds after Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShowInterstitialManager : MonoBehaviour
{
	private	static ShowInterstitialManager _instance;

	public GameObject window;
	public string urlProVersionIOS = "itms-apps://itunes.apple.com/app/id0000000000";
	public string purchaseID = string.Empty;
	public int initTimer = 90;

	/// <summary>
	/// Set by HideWindow and cleared by ShowWindow and ShowInterstitial. It tells PurchaseFail
	/// whether the window was already dismissed.
	/// </summary>
	bool isHideActive;
	bool isInit;

	public static ShowInterstitialManager	Instance
	{
		get
		{
			if (_instance == null) { _instance = (ShowInterstitialManager)FindObjectOfType(typeof(ShowInterstitialManager)); }
			return _instance;
		}
	}

	void Awake()
	{
		StartCoroutine(InitTimer());
	}

	void OnEnable()
	{
		IAP.purchaseComplete += PurchaseComplete;
		IAP.purchaseFail += PurchaseFail;
		AMEvents.Ad.Interstitial.Closed += InterstitialFinished;
	}

	void OnDisable()
	{
		IAP.purchaseComplete -= PurchaseComplete;
		IAP.purchaseFail -= PurchaseFail;
		AMEvents.Ad.Interstitial.Closed -= InterstitialFinished;
	}

	IEnumerator InitTimer()
	{
		yield return new WaitForSecondsRealtime(initTimer);
		isInit = true;
	}

	void InterstitialFinished()
	{
		InterstitialContainer_Timer.Instance.IsReady = false;
		InterstitialContainer_Timer.Instance.RunTimer();
	}

	void PurchaseComplete(string purchaseID)
	{
		if (this.purchaseID == purchaseID) { HideWindow(); }
	}

	void PurchaseFail(string purchaseID)
	{
		// A failure after the window was hidden shows no ad.
		if (this.purchaseID == purchaseID && !isHideActive)
		{
			HideWindow();
			ShowInterstitial();
		}
	}

	public void ShowWindow()
	{
		if (IsReady()) { isHideActive = false; window.SetActive(true); }
	}

	public void ShowWindow(float delay)
	{
		StartCoroutine(ShowWindowTimer(delay));
	}

	IEnumerator ShowWindowTimer(float delay)
	{
		// Unlike InitTimer, this wait uses scaled time, so it stalls while timeScale is zero.
		yield return new WaitForSeconds(delay);
		ShowWindow();
	}

	public bool IsReady()
	{
		// All five must hold: the initial delay has passed, the interstitial timer is ready, ads are
		// not disabled, no purchase is in progress, and an interstitial is loaded.
		if (isInit && InterstitialContainer_Timer.Instance.IsReady && !InitSceneLoader.Instance.IsDisableAd() && !IAP.m_PurchaseInProgress && AMEvents.Ad.Interstitial.IsReady())
		{ return true; }

		return false;
	}

	public void HideWindow()
	{
		isHideActive = true;
		window.SetActive(false);
	}

	public void ShowInterstitial()
	{
		isHideActive = false;
		InterstitialContainer_Timer.Instance.IsReady = false;
		AMEvents.Ad.Interstitial.Show();
		print("ShowInterstitial");
	}

	/// Buttons

	public void GetProVersion()
	{
		// Opens urlProVersionIOS on every platform.
		Application.OpenURL(urlProVersionIOS);
	}

	IEnumerator WaitForRealSeconds(float delay)
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + delay)
			yield return null;
	}
}
