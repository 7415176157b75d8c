/*
 * Funnels focus loss, app backgrounding, interstitial ad impressions and ad cross clicks into the
 * single static pauseActive event.
 */
using UnityEngine;

// Пауза при сворачивании игры, или открытии рекламного баннера сторонней рекламы
public class ApplicationPauseManager : MonoBehaviour
{
	public delegate void PauseActive();
	public static event PauseActive pauseActive;

	void OnEnable()
	{
		AMEvents.Ad.Interstitial.Impression += Pause;
		AMEvents.Ad.CrossClicked += Pause;
	}

	void OnDisable()
	{
		AMEvents.Ad.Interstitial.Impression -= Pause;
		AMEvents.Ad.CrossClicked -= Pause;
	}

	void OnApplicationFocus(bool hasFocus)
	{
		if (!hasFocus) { Pause(); }
	}

	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus) { Pause(); }
	}

	/// <summary>
	/// With no subscribers pauseActive is null, so the check turns the call into a no-op.
	/// </summary>
	void Pause()
	{
		if (pauseActive != null) { pauseActive(); }
	}
}
