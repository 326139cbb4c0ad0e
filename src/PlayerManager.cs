/*
 * Holds the player's coins, record, round points and daily-bonus day. Init loads them from
 * PlayerPrefs and uses the stored last-open time to decide whether to show the daily return bonus.
 */
using System;
using UnityEngine;

public class PlayerManager {

	public int currentDayBonus;
	public int currentPoints ;

	public int coins;
	public int record;

	private DateTime _lastOpenTime;
	private DateTime _nowDate;

	public void Init () {
		record = PlayerPrefs.GetInt ("Record",0);
		coins = PlayerPrefs.GetInt ("Coins", 20);
		string date = PlayerPrefs.GetString ("ToDayDate");
		if (string.IsNullOrEmpty (date)) {
			_lastOpenTime = DateTime.UtcNow;
			ShowDRB (1);
		} else {
			_lastOpenTime = DateTime.Parse (date);
			// TimeSpan.Days counts whole days. Thirty hours since the last bonus gives 1 and
			// continues the streak. Under 24 hours goes to the menu, and anything else restarts at
			// day 1.
			if ((DateTime.UtcNow - _lastOpenTime).Days == 1) {
				UnityEngine.Debug.Log ("delta ");
				currentDayBonus = PlayerPrefs.GetInt ("CurentDayBonus", 0);
				_lastOpenTime = DateTime.UtcNow;
				ShowDRB (currentDayBonus + 1);
			} else if ((DateTime.UtcNow - _lastOpenTime).Days == 0) {
				UnityEngine.Debug.Log ("to day: ");
				Core.Instance.SM.Switch (States.MAIN_MENU);
			} else {
				UnityEngine.Debug.Log ("show ");
				_lastOpenTime = DateTime.UtcNow;
				ShowDRB (1);
			}
			
		}
	}

	private void ShowDRB(int daysCount) {
		// Day 8 wraps back to day 1.
		if (daysCount > 7) {
			daysCount = 1;
		}
		currentDayBonus = daysCount;
		PlayerPrefs.SetInt ("CurentDayBonus", currentDayBonus);
		PlayerPrefs.SetString ("ToDayDate", _lastOpenTime.ToString ());
		PlayerPrefs.Save ();
		NewDailyReturnBonus ();
	}

	public void NewDailyReturnBonus() {
		Core.Instance.SM.Switch (States.DAILY_RETURN_BONUS);
	}

	private void ResetPlayerStat() {
		currentPoints = 0;
		coins = 0;
		record = 0;
	}
}
