/*
 * Re-raises ad cross clicks as the static pause event. When InternetChecker.isInternet and
 * IAP.isInitialized are both false, it also shows the internet message. After ad initialization
 * ends, it calls EnableCross(false).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CrossManager : MonoBehaviour
{
	// Кликнули по кнопке Х рекламы inner-active
	public delegate void Pause();
	public static event Pause pause;

	void Start()
	{
	}

	void OnEnable()
	{
		AMEvents.Ad.CrossClicked += CrossClicked;
		AMEvents.AMEvents.EndInit += EnableCross;
	}

	void OnDisable()
	{
		AMEvents.Ad.CrossClicked -= CrossClicked;
		AMEvents.AMEvents.EndInit -= EnableCross;
	}

	void CrossClicked()
	{
		if (pause != null) { pause(); }

		// The message appears only when there is no internet and IAP is also uninitialized.
		if (!InternetChecker.isInternet && !IAP.isInitialized)
		{
			InternetCheckerMessageManager.Instance.ShowMessage();
		}
	}

	void EnableCross()
	{
		AMEvents.Ad.EnableCross(false);
	}

	IEnumerator Manager()
	{
		while (true)
		{
			if (AMEvents.AMEvents.isInit)
			{
				AMEvents.Ad.EnableCross(false);
				break;
			}
			yield return StartCoroutine(WaitForRealSeconds(1));
		}
	}

	// должен работать, когда пауза стоит
	IEnumerator WaitForRealSeconds(float delay)
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + delay)
			yield return null;
	}
}
