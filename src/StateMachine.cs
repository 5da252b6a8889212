using System.Collections.Generic;

/*
 * Runs one State at a time, chosen by name: changeState ends the current one (reend) and enters
 * the new one (reini); update runs the current one.
 */
public class StateMachine {

	private Dictionary<string, State> states = new Dictionary<string, State>();
	private State currentState;

	public void addState(State state) {
		states.Add(state.getName(), state);
	}

	public void changeState(string name) {
		if(currentState != null) {
			currentState.reend();
		}
		currentState = states[name];
		currentState.enter();
	}

	public void update() {
		if(currentState != null) {
			currentState.update();
		}
	}
}
