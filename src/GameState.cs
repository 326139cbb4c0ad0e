/*
 * Runs one round of play. Enable resets the field, hand, score, gift bar and trash price, then
 * wires panel and field events to handlers; Disable unhooks them and hides the play window. Field
 * events feed the score and the gift progress. The trash button spends coins on a new hand at a
 * rising price, and a full gift bar unlocks a coin reward that is saved to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GameState : IState
{
	FieldController field;
    GamePlayPanel gamePanel;
    BonusPanel giftsPanel;
	Hand hand;

	
    private PlayerManager _pm;

	int trashCoins;
    /// <summary>
    /// Gift progress shared by every running slider coroutine; it mirrors the gift image fill.
    /// </summary>
    float bonusSlider;

    public void Enable()
    {
        _pm = Core.Instance.PM;
        Core.Instance.UIM.ShowWindow(UIWindows.PLAY_MENU, true);
		hand = GameObject.FindObjectOfType<Hand> ();
		field = GameObject.FindObjectOfType<FieldController>();
		field._max = 1;
		hand.Init();
        field.CreateField();
        bonusSlider = 0;
		trashCoins = 10;
        _pm.currentPoints = 0;

        gamePanel = (GamePlayPanel)Core.Instance.UIM.GetWindow(UIWindows.PLAY_MENU);
        giftsPanel = (BonusPanel)Core.Instance.UIM.GetWindow(UIWindows.GIFT);

        gamePanel.gift.fillAmount = 0;
        gamePanel.gift_effect.SetActive(false);
        gamePanel.currentPoints.text = "0";

		
        // Each += here is matched by a -= in Disable, so re-entering the game state does not run
        // the handlers twice.
        gamePanel.OnTrashClick += MoveToTrash;
        gamePanel.OnGiftsClick += ShowGiftsPanel;
        giftsPanel.OnOk += GetCoinsFromGift;


        field.OnGiftValueChange += UpdateSlider;
        field.OnScoreGrow += ScoreGrow;
        UpdateUI();
    }

    public void Disable()
    {
        gamePanel.OnTrashClick -= MoveToTrash;
        field.OnGiftValueChange -= UpdateSlider;
        gamePanel.OnGiftsClick -= ShowGiftsPanel;
        giftsPanel.OnOk -= GetCoinsFromGift;
        field.OnScoreGrow -= ScoreGrow;

        Core.Instance.UIM.ShowWindow(UIWindows.PLAY_MENU, false);
    }

    void MoveToTrash()
    {
        if (_pm.coins >= trashCoins)
        {
            SoundController.GetInstance().PlaySingle(SoundController.SingleType.MENU_CLICK);
			hand.UpdateHand ();
            _pm.coins -= trashCoins;

			// The price climbs by 5 per use but stops at 25: it goes 10, 15, 20, 25, and then 25+5
			// is not below 30.
			if (trashCoins + 5 < 30) {
				trashCoins = trashCoins + 5; 
			}


            PlayerPrefs.SetInt("Coins", _pm.coins);
            UpdateUI();
        }
        else
        {
            return;
        }
    }

    void GetCoinsFromGift(int coin)
    {
        _pm.coins += coin;
        PlayerPrefs.SetInt("Coins", _pm.coins);
        UpdateUI();

        gamePanel.gift.fillAmount = 0;
        bonusSlider = 0;
        gamePanel.giftButton.interactable = false;
        gamePanel.gift_effect.SetActive(false);
        giftsPanel.Hide();
    }

    /// <summary>
    /// Starts a new animation for each field event unless the bar is already full; several can run
    /// at once, all adding to bonusSlider.
    /// </summary>
    void UpdateSlider(float count)
    {
        if (gamePanel.gift.fillAmount != 1)
        {
            Core.Instance.StartCoroutine(UpdateSliderCoroutine(count));
        }
        else
        {
            return;
        }
    }

    IEnumerator UpdateSliderCoroutine(float count)
    {
        // The bar gains half the reported value at 0.01 per frame: a count of 0.5 becomes 0.25,
        // which takes about 25 frames.
        count /= 2;

        while (count > 0)
        {
            count -= 0.01f;
            bonusSlider += 0.01f;

            gamePanel.gift.fillAmount = bonusSlider;

            // Unity clamps the image fill to 0–1, so this becomes true once bonusSlider reaches 1;
            // the gift button and effect then switch on and the loop ends.
            if (gamePanel.gift.fillAmount == 1)
            {
                gamePanel.giftButton.interactable = true;
                gamePanel.gift_effect.SetActive(true);
                SoundController.GetInstance().PlaySingle(SoundController.SingleType.JINGLE);
                break;
            }

            yield return null;
        }
    }

    void ScoreGrow(int count)
    {
        _pm.currentPoints += count;
        UpdateUI();
    }

    void ShowGiftsPanel()
    {
        giftsPanel.Show();
    }

    void UpdateUI()
    {
        if (_pm.currentPoints > _pm.record)
        {
            _pm.record = _pm.currentPoints;
        }

		gamePanel.priceTrash.text = trashCoins.ToString ();
        gamePanel.currentPoints.text = _pm.currentPoints.ToString();
        gamePanel.record.text = _pm.record.ToString();
        gamePanel.coins.text = _pm.coins.ToString();

        // Trash stays clickable only while the coins cover the current price.
        if (_pm.coins < trashCoins)
        {
            gamePanel.trashButton.interactable = false;
        }
        else
        {
            gamePanel.trashButton.interactable = true;
        }
    }
}
