/*
 * Shows the daily return bonus strip. Past days get a collected-coin marker and later days a gift
 * marker. Collect pays coins for the current day, saves them and goes to the main menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyReturnBonusPanel : StateUI,IUIWindow {
	[SerializeField] private CanvasGroup _canvasGroup;
	public int reward;
	[SerializeField] private List <GameObject> _days;
	[SerializeField] private GameObject _gift;
	[SerializeField] private GameObject _lastCoin;
	[SerializeField] private GameObject _todayCoin;

	public void Show() {
		_canvasGroup.alpha = 1;
		_canvasGroup.interactable = true;
		_canvasGroup.blocksRaycasts = true;
		ShowBonus ();
		GetComponent<Animator>().SetTrigger("show");
	}

	public void Hide() {
		_canvasGroup.alpha = 0;
		_canvasGroup.interactable = false;
		_canvasGroup.blocksRaycasts = false;
		GetComponent<Animator>().SetTrigger("hide");
	}

	public void Collect() {
		SoundController.GetInstance ().PlaySingle (SoundController.SingleType.MENU_CLICK);
		// Integer math runs left to right: day 3 gives 3*100/2 = 150 coins.
		Core.Instance.PM.coins += reward* 100/2;
		PlayerPrefs.SetInt ("Coins", Core.Instance.PM.coins);
		Core.Instance.SM.Switch (States.MAIN_MENU);
	}

	private void ShowBonus() {
		// This is today's zero-based index. A currentDayBonus of 3 makes it 2, so slots 0 and 1
		// get coin markers, slots 3 onward get gifts, today's slot gets none, and reward becomes
		// 3.
		int currentReward = Core.Instance.PM.currentDayBonus -1;
		for (int i = 0; i < _days.Count; i++) {
			if(i == currentReward){
				reward = i+1;
			}
			if (i < currentReward) {
				InstantiatePrefab (_lastCoin, _days [i].transform);
			} 
			if (i > currentReward) {
				InstantiatePrefab (_gift, _days [i].transform);
			}
		}

	}

	private void InstantiatePrefab(GameObject prefab, Transform parent) {
		GameObject go = Instantiate (prefab);
		// Passing false keeps the prefab's local transform values relative to the day slot instead
		// of preserving its world position.
		go.transform.SetParent(parent,false);
		go.GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
		Transform _text = go.transform.FindChild ("Text");
		if (_text != null) {
			// The marker is labelled with the day slot's object name.
			_text.GetComponent<Text>().text = parent.name;
		} else {
			return;
		}

	}
}
