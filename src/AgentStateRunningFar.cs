/*
 * The agent runs far behind the runner, copying its jumps and slides. A mistake brings it close;
 * when the runner dies it catches up.
 */
using UnityEngine;

public class AgentStateRunningFar : State {

	private AgentController agentController;
	private float distance;
	private bool caughtUp;

	public AgentStateRunningFar(StateMachine stateMachine, AgentController agent) : base(stateMachine, "AgentStateRunningFar") {
		agentController = agent;
	}

	public override bool ini() { return true; }

	public override bool reini() {
		// Starts from where the agent is, but never farther back than its place.
		Vector3 offset = agentController.PlayerXAxisController.transform.position - agentController.agentGameObject.transform.position;
		offset.y = 0;
		distance = Mathf.Min(offset.magnitude, Config.FAR_AGENT_DISTANCE);
		caughtUp = false;
		agentController.run();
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
				caughtUp = false;
				break;
			case GameEventType.PlayerMadeMistake:
				nextState = "AgentStateRunningClose";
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

		distance = Mathf.Lerp(distance, caughtUp ? 0f : Config.FAR_AGENT_DISTANCE, 2f * Time.deltaTime);
		agentController.follow(distance);
		return true;
	}

	public override bool reend() { return true; }
	public override bool end() { return true; }
}
