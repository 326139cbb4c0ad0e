/*
 * Pause window: Show and Hide toggle its canvas group and fire the animator's show and hide
 * triggers. Its buttons resume, restart, return to the menu or toggle sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausePanel : StateUI, IUIWindow
{
    [SerializeField]
    private CanvasGroup _canvasGroup;

    FieldController field;

    public Sprite sp_sound_off;
    public Sprite sp_sound_on;
    public Image img_sound_btn;

    public void Show()
    {
        field = FindObjectOfType<FieldController>();
        _canvasGroup.alpha = 1;
        _canvasGroup.interactable = true;
        _canvasGroup.blocksRaycasts = true;
        // Needs an Animator on the same object that has show and hide triggers.
        GetComponent<Animator>().SetTrigger("show");
    }

    public void Hide()
    {
        _canvasGroup.alpha = 0;
        _canvasGroup.interactable = false;
        _canvasGroup.blocksRaycasts = false;
        GetComponent<Animator>().SetTrigger("hide");
    }

    public void OnPlayClick()
    {
        SoundController.GetInstance().PlaySingle(SoundController.SingleType.MENU_CLICK);
        Hide();
    }

    public void OnBackToMenuClick()
    {
		// Background index 0 goes with the menu, while the main menu panel sets 1 when play
		// starts.
		BackgroundUpdate.myAddress.UpdateBack (0);
        Core.Instance.SM.Switch(States.MAIN_MENU);
        SoundController.GetInstance().PlaySingle(SoundController.SingleType.MENU_CLICK);
        Hide();
    }

    public void OnRestartClick()
    {
        SoundController.GetInstance().PlaySingle(SoundController.SingleType.MENU_CLICK);
        Hide();
        Core.Instance.SM.Switch(States.GAME);
    }

    public void OnSoundClick()
    {
        // Only a volume of exactly 1 counts as on; any other value is switched to 1. Unlike
        // SoundController.SoundSwitch, this does not save the volume.
        if (AudioListener.volume == 1)
        {
            AudioListener.volume = 0;
            img_sound_btn.sprite = sp_sound_off;
        }
        else
        {
            AudioListener.volume = 1;
            img_sound_btn.sprite = sp_sound_on;
        }
    }

    public void OnCloseClick()
    {
        Debug.Log("OnCloseClick");
    }
}
