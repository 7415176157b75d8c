/*
 * Purchase button: a click passes idPurchase to IAP.buy. Enabling it polls once per real second
 * until IAP.isInitialized, then writes the product's localized price into priceLabel. While
 * enabled, it listens to IAP.purchaseComplete, and a completed non-consumable matching this button
 * hides the price and bounces the icon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class BuyBut : MonoBehaviour
{
	/// <summary>
	/// Once set, it stays true, so later enables skip price polling.
	/// </summary>
	bool isGetPrice;
	string price = "-";

	public GameObject icon;
	public GameObject priceLabel;
	public bool isConsumable;
	public string idPurchase = string.Empty;

	public void OnClick()
	{
		IAP.buy(idPurchase);
	}

	void OnEnable()
	{
		if (priceLabel != null && !isGetPrice) {
			StartCoroutine(GetPriceManager());
		}

		// Подписка на события
		IAP.purchaseComplete += PurchaseComplete;
	}

	void OnDisable()
	{
		// Отписка от событий
		IAP.purchaseComplete -= PurchaseComplete;
	}

	IEnumerator GetPriceManager()
	{
		while (true)
		{
			if (IAP.isInitialized) { isGetPrice = true; }
			if (isGetPrice)
			{
				price = IAP.m_Controller.products.WithID(idPurchase).metadata.localizedPriceString;
				if (priceLabel != null) { ShowPrice(); }
				break;
			}
			yield return StartCoroutine(WaitForRealSeconds(1f));
		}
	}

	void ShowPrice()
	{
		priceLabel.GetComponent<Text>().text = price;
	}

	void PurchaseComplete(string idPurchase)
	{
		// Spaces are stripped from both ids before comparing, so "pro pack" matches "propack".
		if (idPurchase.Replace(" ", string.Empty) == this.idPurchase.Replace(" ", string.Empty) && !isConsumable && icon != null) {
			StartCoroutine(PurchaseCompleteAnim());
		}
	}

	IEnumerator PurchaseCompleteAnim()
	{
		// Every wait and tween here uses real time, so the animation still plays while
		// Time.timeScale is zero.
		yield return StartCoroutine(WaitForRealSeconds(0.5f));

		LeanTween.scale(priceLabel, Vector3.zero, 0.1f).setIgnoreTimeScale(true);
		yield return StartCoroutine(WaitForRealSeconds(0.1f));

		LeanTween.scale(icon, new Vector3(1.1f, 1.1f, 1.1f), 0.5f).setEase(LeanTweenType.easeOutBounce).setIgnoreTimeScale(true);
		yield return StartCoroutine(WaitForRealSeconds(0.5f));

		LeanTween.scale(icon, Vector3.one, 0.5f).setIgnoreTimeScale(true);
	}

	// Доп
	IEnumerator WaitForRealSeconds(float delay)
	{
		// For a delay of 0.5, this yields frame by frame until realtimeSinceStartup passes start +
		// 0.5, whatever the time scale.
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + delay)
			yield return null;
	}
}
