/*
 * In-game HUD window. Show and Hide toggle its canvas group. The gift and trash buttons forward to
 * OnGiftsClick and OnTrashClick when a handler is set, and the pause button opens the pause
 * window.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayPanel : StateUI,IUIWindow {
	public Action OnTrashClick;
	public Action OnGiftsClick;

	public GameObject gift_effect;
	public Image turnChipsBG;
	public Image gift;
	public Button giftButton;
	public Button trashButton;
	public Text priceTrash;
	public Text currentPoints;
	public Text record;
	public Text coins;
	[SerializeField] private CanvasGroup _canvasGroup;

	public void Show()
	{
		_canvasGroup.alpha = 1;
		_canvasGroup.interactable = true;
		_canvasGroup.blocksRaycasts = true;
		// The gift button starts each show disabled.
		this.giftButton.interactable = false;
	}

	public void Hide()
	{
		_canvasGroup.alpha = 0;
		_canvasGroup.interactable = false;
		_canvasGroup.blocksRaycasts = false;
	}

	public void OnGift() {
		if (this.OnGiftsClick != null) {
			this.OnGiftsClick.Invoke ();
		}
	}

	public void OnPauseClick() {
		SoundController.GetInstance ().PlaySingle (SoundController.SingleType.MENU_CLICK);
		// The pause window is shown on top of this panel; no state switch happens here.
		Core.Instance.UIM.GetWindow (UIWindows.PAUSE).Show ();
	}

	public void ShowGiftsPanel() {
		
	}

	public void OnTrashChipClick(){
		if (this.OnTrashClick != null) {
			this.OnTrashClick.Invoke ();
		}
	}
}
