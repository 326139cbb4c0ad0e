/*
 * Main menu window: Show clears the board and the hand's opened items and makes the panel visible.
 * Its buttons start a game, open the store search, or open the remove-ads panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuePanel : StateUI, IUIWindow
{
    [SerializeField]
    private CanvasGroup _canvasGroup;
	public Text record;
	private Hand hand;
    FieldController field;
	public GameObject RemoveADS_Panel;


	public void Show()
	{
		hand = FindObjectOfType<Hand>();
		field = FindObjectOfType<FieldController>();
        // The field and the hand are looked up each time Show runs, so both must exist in the
        // scene at that point.
        field.ClearField();
		hand.openedItem.Clear();
        _canvasGroup.alpha = 1;
        _canvasGroup.interactable = true;
        _canvasGroup.blocksRaycasts = true;

		// The banner hide call gets true on the menu and false when play starts.
		MyManagerDradetec.f_AdsBannerHide (true);
    }

    public void Hide()
    {
        _canvasGroup.alpha = 0;
        _canvasGroup.interactable = false;
        _canvasGroup.blocksRaycasts = false;
    }

    public void OnPlayClick()
    {
		BackgroundUpdate.myAddress.UpdateBack (1);
        Core.Instance.SM.Switch(States.GAME);
        SoundController.GetInstance().PlaySingle(SoundController.SingleType.MENU_CLICK);
		MyManagerDradetec.f_AdsBannerHide (false);
    }

	public void OnMoreGamesClick()
	{
		Application.OpenURL ("market://search?q=pub:Example Studio");
		SoundController.GetInstance ().PlaySingle (SoundController.SingleType.MENU_CLICK);
	}

	public void OnOffADClick()
	{
		SoundController.GetInstance ().PlaySingle (SoundController.SingleType.MENU_CLICK);
		RemoveADS_Panel.SetActive (true);
	}

}
