/*
 * Sets IsReady once time real seconds have passed, counted in one-second steps, so it runs while
 * time scale is zero. Start runs it once. RunTimer restarts it, as ShowInterstitialManager does
 * after each closed interstitial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InterstitialContainer_Timer : MonoBehaviour
{
	private	static InterstitialContainer_Timer _instance;

	public int time = 60;
	bool isReady;
	Coroutine manager;

	public static InterstitialContainer_Timer	Instance
	{
		get
		{
			if (_instance == null) { _instance = (InterstitialContainer_Timer)FindObjectOfType(typeof(InterstitialContainer_Timer)); }
			return _instance;
		}
	}

	public bool IsReady
	{
		get { return isReady; }
		set { isReady = value; }
	}

	void Start()
	{
		RunTimer();
	}

	public void RunTimer()
	{
		// Stops the previous countdown so that only one can set isReady. The restart itself leaves
		// isReady unchanged.
		if (manager != null)
		{
			StopCoroutine(manager);
			manager = null;
		}
		manager = StartCoroutine(Manager());
	}

	IEnumerator Manager()
	{
		for (int i = 0; i < time; i++)
		{
			yield return StartCoroutine(WaitForRealSeconds(1));
		}
		// With time at 60, this is reached after about 60 real seconds.
		isReady = true;
		print("ReadyInterstitial");
	}

	// должен работать, когда пауза стоит
	IEnumerator WaitForRealSeconds(float delay)
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + delay)
			yield return null;
	}
}
