/*
 * Grants a bonus coin reward, saves the coin total and returns to the game state when collected.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusButton : MonoBehaviour {
	private GameState game;
	private DailyReturnBonusPanel panel;
	private int reward;

	void Start () {
		game=(GameState)Core.Instance.SM.GetState (States.GAME);
		panel = (DailyReturnBonusPanel)Core.Instance.UIM.GetWindow (UIWindows.DAILY_RETURN_BONUS);
		// The reward is fixed once at Start: a panel reward of 2 gives 600 coins.
		reward = panel.reward * 300;
	}

	public void Collect() {

		Core.Instance.PM.coins += reward;
		PlayerPrefs.SetInt("Coins",Core.Instance.PM.coins);
		Core.Instance.SM.Switch (States.GAME);
	}
}
