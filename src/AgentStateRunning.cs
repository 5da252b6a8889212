/*
 * The agent runs behind the runner at its state's distance, copying its jumps and slides; when the
 * runner dies it catches up. The far and close states differ in their distance and in where a
 * mistake, or its end, takes them.
 */
using UnityEngine;

public abstract class AgentStateRunning : State {

	protected AgentController agentController;
	private float runningDistance;
	private string mistakeState;
	private string exitMistakeState;
	private float distance;
	private bool caughtUp;

	protected AgentStateRunning(StateMachine stateMachine, AgentController agent, string name, float runningDistance, string mistakeState, string exitMistakeState) : base(stateMachine, name) {
		agentController = agent;
		this.runningDistance = runningDistance;
		this.mistakeState = mistakeState;
		this.exitMistakeState = exitMistakeState;
	}

	public override bool ini() { return true; }

	public override bool reini() {
		// Starts from where the agent is, but never farther back than the far place.
		Vector3 offset = agentController.PlayerXAxisController.transform.position - agentController.agentGameObject.transform.position;
		offset.y = 0;
		distance = Mathf.Min(offset.magnitude, Config.FAR_AGENT_DISTANCE);
		caughtUp = false;
		return true;
	}

	public override bool update() {
		string nextState = null;
		foreach(GameEvent gameEvent in agentController.events) {
			switch(gameEvent.getType()) {
			case GameEventType.PlayerJumped:
				agentController.jump();
				break;
			case GameEventType.PlayerSlided:
				agentController.slide();
				break;
			case GameEventType.PlayerDied:
				caughtUp = true;
				break;
			case GameEventType.PlayerMadeMistake:
				if(mistakeState != null) {
					nextState = mistakeState;
				}
				break;
			case GameEventType.PlayerExitMistakeMode:
				caughtUp = false;
				if(exitMistakeState != null) {
					nextState = exitMistakeState;
				}
				break;
			case GameEventType.EnteredCinematicMode:
				nextState = "AgentStateCinematic";
				break;
			case GameEventType.EnteredEndGameMode:
			case GameEventType.EnteredMainMenu:
				nextState = "AgentStateIdle";
				break;
			}
		}
		agentController.events.Clear();
		if(nextState != null) {
			mStateMachine.changeState(nextState);
			return true;
		}

		distance = Mathf.Lerp(distance, caughtUp ? 0f : runningDistance, 2f * Time.deltaTime);
		agentController.follow(distance);
		return true;
	}

	public override bool reend() { return true; }
	public override bool end() { return true; }
}
