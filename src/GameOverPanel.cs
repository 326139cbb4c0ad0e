/*
 * Presents the game-over screen. On Show it raises the stored record if the round beat it,
 * animates the score count-up and schedules an interstitial ad 0.8 s later. On Hide it writes the
 * record and coins to PlayerPrefs and zeroes the round's points. The button handlers play the
 * click sound and either forward to OnPlay, return to the main menu, or open the store page.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class GameOverPanel : StateUI,IUIWindow {
	public Action OnPlay;
	public Text scorePoints;
	public Text record;
	[SerializeField] private CanvasGroup _canvasGroup;
	private PlayerManager _pm;

	public void Show() {
		_pm = Core.Instance.PM;
		_canvasGroup.alpha = 1;
		_canvasGroup.interactable = true;
		_canvasGroup.blocksRaycasts = true;
		// The record is only ever raised here, never lowered; it is written to PlayerPrefs later,
		// in Hide.
		if (_pm.record < _pm.currentPoints) {
			_pm.record = _pm.currentPoints;
		}
		StartCoroutine (GetScore (_pm.currentPoints));
		record.text = _pm.record.ToString();
		// Clearing the opposite trigger keeps a pending hide from firing right after the show.
		GetComponent<Animator>().ResetTrigger("hide");
		GetComponent<Animator>().SetTrigger("show");
		Invoke ("ShowAdAtWait", 0.8f);
	}

	public void Hide() {
		_canvasGroup.alpha = 0;
		_canvasGroup.interactable = false;
		_canvasGroup.blocksRaycasts = false;
		PlayerPrefs.SetInt ("Record", _pm.record);
		PlayerPrefs.SetInt ("Coins", _pm.coins);
		// Points are zeroed only after the record and coins are saved, so the next round starts
		// from 0.
		_pm.currentPoints = 0;
		GetComponent<Animator>().ResetTrigger("show");
		GetComponent<Animator>().SetTrigger("hide");
	}

	public void OnPlayClick() {
		if (this.OnPlay != null) {
			this.OnPlay.Invoke ();
			SoundController.GetInstance ().PlaySingle (SoundController.SingleType.MENU_CLICK);
		}
	}

	IEnumerator GetScore(int score) {
		int s = 0;
		// Counts up in steps of 9 and ends on the score: a score of 10 shows 0, 9, then 10.
		scorePoints.text = s.ToString();
		while (s < score) {
			s = Mathf.Min(s + 9, score);
			scorePoints.text = s.ToString();
			yield return null;
		}
	}

	public void OnBackToMenuClick() {
		BackgroundUpdate.myAddress.UpdateBack (0);
		Core.Instance.SM.Switch (States.MAIN_MENU);
		SoundController.GetInstance ().PlaySingle (SoundController.SingleType.MENU_CLICK);
		Hide ();
	}

	public void OnGPSClick() {
		SoundController.GetInstance ().PlaySingle (SoundController.SingleType.MENU_CLICK);
		Application.OpenURL ("market://details?id=com.PeldaBex.Merged");
	}

	public void OnRatingClick (){
		SoundController.GetInstance ().PlaySingle (SoundController.SingleType.MENU_CLICK);
	}

	public void OnShereClick(){
		SoundController.GetInstance ().PlaySingle (SoundController.SingleType.MENU_CLICK);
		string title = "My best score";
		string message = "My record score in 'Merged' " + Core.Instance.PM.record;
		// Russian text is chosen for these three system languages; every other language keeps the
		// English text.
		if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian) {
			title = "Мой рекорд";
			message = "Мой рекорд в 'Merged' " + Core.Instance.PM.record;
		}
	}

	public void ShowAdAtWait(){
		MyManagerDradetec.f_InterShow ();
	}
}
