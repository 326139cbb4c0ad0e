/*
 * Shows a gift window that counts up a random coin amount, reveals its OK button when counting
 * ends and passes the amount to OnOk. On three of every four shows it also schedules an
 * interstitial ad.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

public class BonusPanel : StateUI, IUIWindow {
	public Action<int> OnOk;
	public Text coins;
	public GameObject gift_ok_btn;

	private int coin;
	[SerializeField] private CanvasGroup _canvasGroup;
	private GameState gameState;
	float timeStart;
	float adsTimer = 1.5f;
	/// <summary>
	/// Ad cycle counter: shows 1 to 3 bring it to 3, 2 and 1 and each schedules an ad; show 4
	/// reaches 0, skips the ad and resets it to 4.
	/// </summary>
	int counterAds = 4;

	public void OnOkClick(){
		if (this.OnOk != null) {
			if (!Core.Instance.isAdsClick) {
				// Unless an ad was clicked, the time this window was open becomes the delay before
				// the next ad.
				adsTimer = Time.realtimeSinceStartup - timeStart;
			}
			Core.Instance.isAdsClick = false;
			gift_ok_btn.SetActive (false);
			OnOk.Invoke (coin);
		}
	}

	public void Show() {
		gift_ok_btn.SetActive (false);
		timeStart = Time.realtimeSinceStartup;
		SoundController.GetInstance ().PlaySingle (SoundController.SingleType.GIFT_OPEN);
		gameState = (GameState)Core.Instance.SM.GetState (States.GAME);
		_canvasGroup.alpha = 1;
		_canvasGroup.interactable = true;
		_canvasGroup.blocksRaycasts = true;
		// Integer Range excludes the maximum, so the amount is 5 to 49.
		coin = UnityEngine.Random.Range (5, 50);
		StartCoroutine (CounterCoin (coin));
		GetComponent<Animator>().SetTrigger("show");

		counterAds--;
		if (counterAds > 0) {
			Invoke ("ShowAdAtWait", adsTimer);
		} else {
			counterAds = 4;
		}
	}

	public void Hide()
	{
		_canvasGroup.alpha = 0;
		_canvasGroup.interactable = false;
		_canvasGroup.blocksRaycasts = false;
		GetComponent<Animator>().SetTrigger("hide");
	}

	public void ShowAdAtWait(){
		MyManagerDradetec.f_InterShow ();
	}

	IEnumerator CounterCoin(int _coin) {
		int counter = 0;
		while (counter < _coin) {
			counter++;
			coins.text = counter.ToString ();
			yield return new WaitForSeconds (0.01f);
		}
		coins.text = _coin.ToString ();
		gift_ok_btn.SetActive (true);
	}
}
