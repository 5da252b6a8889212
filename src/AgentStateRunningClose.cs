/*
 * The agent runs close behind the runner while it is in mistake mode, copying its jumps and
 * slides, and drops back when mistake mode ends. When the runner dies it catches up.
 */
using UnityEngine;

public class AgentStateRunningClose : State {

	private AgentController agentController;
	private float distance;
	private bool caughtUp;

	public AgentStateRunningClose(StateMachine stateMachine, AgentController agent) : base(stateMachine, "AgentStateRunningClose") {
		agentController = agent;
	}

	public override bool ini() { return true; }

	public override bool reini() {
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
			case GameEventType.PlayerExitMistakeMode:
				nextState = "AgentStateRunningFar";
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

		distance = Mathf.Lerp(distance, caughtUp ? 0f : Config.CLOSE_AGENT_DISTANCE, 2f * Time.deltaTime);
		agentController.follow(distance);
		return true;
	}

	public override bool reend() { return true; }
	public override bool end() { return true; }
}
