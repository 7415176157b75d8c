/*
 * Every frame, rewrites the four texts of the interstitial offer window from the code
 * Words.GetLocalization returns, so a language change appears on the next frame. Each setter maps
 * RU, ZH, DE, FR, JA, KR, PT, IT and ES to fixed strings. Any other code falls back to English,
 * and a null code gets a fixed fallback.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;

public class InterstitialContainerLocalization : MonoBehaviour
{
	public Text textText;
	public Text removeAdsText;
	public Text getProText;
	public Text cancelText;

	void Start()
	{
		StartCoroutine(Manager());
	}

	/// <summary>
	/// The loop never breaks; it only yields one frame between passes.
	/// </summary>
	IEnumerator Manager()
	{
		while (true)
		{
			// The setters run in this order, so an unassigned Text in an early setter throws and
			// ends the coroutine before the later texts are set.
			TextLocalization();
			RemoveAdsLocalization();
			GetProLocalization();
			CancelLocalization();
			yield return null;
		}
	}

	void TextLocalization()
	{
		// Null and unknown codes give the same English sentence here.
		string localization = Words.GetLocalization();
		if (localization != null)
		{
			// Matching is exact and case-sensitive, so "ru" falls to the English default.
			switch (localization)
			{
				case "RU":
					textText.text = "Уже устали от всей этой <color=green>рекламы</color>? Хотите <color=green>отключить</color> её прямо сейчас?";
					break;
				case "ZH":
					textText.text = "你厌倦了这些广告吗？现在要删除它们吗？";
					break;
				case "DE":
					textText.text = "Sind Sie von allen diesen Anzeigen müde? Wollen Sie sie in diesem Augenblick entfernen?";
					break;
				case "FR":
					textText.text = "Êtes-vous fatigué de toutes ces pubs? Désirez-vous les supprimer tout de suite?";
					break;
				case "JA":
					textText.text = "広告にはもううんざりしていますか？今すぐ削除したいですか？";
					break;
				case "KR":
					textText.text = "광고에 싫증이 났습니까? 지금 광고를 제거하고 싶습니까?";
					break;
				case "PT":
					textText.text = "Está cansado de todos esses anúncios? Quer removê-los agora mesmo?";
					break;
				case "IT":
					textText.text = "Sei stanco di tutti questi annunci? Vorresti rimuoverli adesso?";
					break;
				case "ES":
					textText.text = "¿Está harto de los anuncios? ¿Desea usted eliminarlos ahora? ";
					break;
				default:
					textText.text = "Are you tired of all these ads? Do you want to remove them right now?";
					break;
			}
		}
		else { textText.text = "Are you tired of all these ads? Do you want to remove them right now?"; }
	}

	void GetProLocalization()
	{
		// The string is fetched again in each setter, not shared across the four calls.
		string localization = Words.GetLocalization();
		if (localization != null)
		{
			switch (localization)
			{
				case "RU":
					getProText.text = "Версия Pro";
					break;
				case "ZH":
					getProText.text = "获得Pro版本";
					break;
				case "DE":
					getProText.text = "Pro-Version erhalten";
					break;
				case "FR":
					getProText.text = "Obtenir Pro";
					break;
				case "JA":
					getProText.text = "プロバージョンへ";
					break;
				case "KR":
					getProText.text = "프로 버전 받기 ";
					break;
				case "PT":
					getProText.text = "Obtenha Pro";
					break;
				case "IT":
					getProText.text = "Ottieni la versione Pro";
					break;
				case "ES":
					getProText.text = "Obtener versión Pro";
					break;
				default:
					getProText.text = "Get Pro";
					break;
			}
		}
		else { getProText.text = "Get Pro"; }
	}

	/// <summary>
	/// Unlike the other setters, a null code gives "NO ADS", while an unrecognized code gives
	/// "Remove ADS".
	/// </summary>
	void RemoveAdsLocalization()
	{
		string localization = Words.GetLocalization();
		if (localization != null)
		{
			switch (localization)
			{
				case "RU":
					removeAdsText.text = "Убрать Рекламу";
					break;
				case "ZH":
					removeAdsText.text = "删除广告";
					break;
				case "DE":
					removeAdsText.text = "Werbung entfernen";
					break;
				case "FR":
					removeAdsText.text = "Désactiver les PUBS";
					break;
				case "JA":
					removeAdsText.text = "広告ブロック";
					break;
				case "KR":
					removeAdsText.text = "광고를 제거하기";
					break;
				case "PT":
					removeAdsText.text = "Remover ANÚNCIOS";
					break;
				case "IT":
					removeAdsText.text = "Rimuovere gli annunci";
					break;
				case "ES":
					removeAdsText.text = "Eliminar anuncios";
					break;
				default:
					removeAdsText.text = "Remove ADS";
					break;
			}
		}
		else { removeAdsText.text = "NO ADS"; }
	}

	void CancelLocalization()
	{
		// Same mapping shape as the other setters: nine codes, English default and null fallback.
		string localization = Words.GetLocalization();
		if (localization != null)
		{
			switch (localization)
			{
				case "RU":
					cancelText.text = "Отмена";
					break;
				case "ZH":
					cancelText.text = "取消";
					break;
				case "DE":
					cancelText.text = "Abbrechen";
					break;
				case "FR":
					cancelText.text = "Annuler";
					break;
				case "JA":
					cancelText.text = "キャンセル";
					break;
				case "KR":
					cancelText.text = "취소";
					break;
				case "PT":
					cancelText.text = "Cancelar";
					break;
				case "IT":
					cancelText.text = "Cancella";
					break;
				case "ES":
					cancelText.text = "Cancelación";
					break;
				default:
					cancelText.text = "Cancel";
					break;
			}
		}
		else { cancelText.text = "Cancel"; }
	}
}
