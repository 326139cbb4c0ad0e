/*
 * Game-over state: Enable shows the game-over window and subscribes to its play event, which
 * switches back to the game state; Disable unsubscribes and hides the window.
 */
using UnityEngine;

public class GameOverState : IState
{
    GameOverPanel gameOver;
	FieldController field;

    public void Enable()
    {
		field = GameObject.FindObjectOfType<FieldController> ();

        gameOver = (GameOverPanel)Core.Instance.UIM.GetWindow(UIWindows.GAME_OVER);
        gameOver.OnPlay += PlayAgain;
        Core.Instance.UIM.ShowWindow(UIWindows.GAME_OVER, true);
    }

    public void Disable()
    {
        // Removing the handler keeps repeated game-over visits from stacking handlers on the same
        // window.
        gameOver.OnPlay -= PlayAgain;
        Core.Instance.UIM.ShowWindow(UIWindows.GAME_OVER, false);
    }

    private void PlayAgain()
    {
        Core.Instance.SM.Switch(States.GAME);
    }
}
