/*
 * A state of a StateMachine, registered under its name when made. ini runs on the first entry,
 * reini on every entry, update each frame while current and reend on every exit. Nothing calls end.
 */
public abstract class State {

	protected StateMachine mStateMachine;
	private string name;
	private bool initialised;

	public State(StateMachine stateMachine, string name) {
		this.mStateMachine = stateMachine;
		this.name = name;
		stateMachine.addState(this);
	}

	public string getName() {
		return name;
	}

	public void enter() {
		if(!initialised) {
			initialised = ini();
		}
		reini();
	}

	public abstract bool ini();
	public abstract bool reini();
	public abstract bool update();
	public abstract bool reend();
	public abstract bool end();
}
