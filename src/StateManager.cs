/*
 * Owns one instance of each game state and switches between them, disabling the current state
 * before enabling the next.
 */
using System.Collections.Generic;
using UnityEngine;

public class StateManager {

	private Dictionary<States, IState> states;
	private IState currentState;

	public StateManager () {
		states = new Dictionary<States, IState>();
		states.Add(States.MAIN_MENU, new MenuState());
		states.Add(States.GAME, new GameState());
		states.Add(States.DAILY_RETURN_BONUS,new DailyReturnBonusState());
		states.Add (States.GAMEOVER, new GameOverState ());
		// The main menu state is enabled during construction.
		Switch(States.MAIN_MENU);
	}

	public void Switch(States state) {
		if(currentState != null){
			currentState.Disable();
		}
		// A state not added above makes the indexer throw KeyNotFoundException.
		currentState = states[state];
		currentState.Enable();
	}

	public IState GetState (States state) {
		return states[state];
	}
	
}
