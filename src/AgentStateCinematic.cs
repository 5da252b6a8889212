/*
 * Shows the agent at a fixed point behind the origin, playing its cinematic clip, and switches to
 * the far running state when the game enters running mode. In reend it moves the agent 200 units
 * back and plays backToOrigin, which Agent speeds up 200 times.
 */
using UnityEngine;

public class AgentStateCinematic : State {
	
	private AgentController agentController;
	private float timer;
	private bool backToOrigin;
	
	public AgentStateCinematic(StateMachine stateMachine, AgentController agent) : base(stateMachine, "AgentStateCinematic") {
		agentController = agent;
	}
	
	public override bool ini() {
		return true;
	}
	
	public override bool reini() {
		timer = 0f;
		agentController.agentGameObject.SetActive(true);
		agentController.agentGameObject.transform.position = new Vector3(0, 0.67f, -2f);
		agentController.agentGameObject.animation.Play("cinematic");
		// Clearing here drops any events queued before the cinematic began.
		agentController.events.Clear();
		backToOrigin = false;
		return true;
	}
	
	public override bool update() {
		timer += Time.deltaTime;
		// Each event is handled and then the whole list is cleared, so events other than
		// EnteredRunningMode are dropped.
		foreach(GameEvent gameEvent in agentController.events) {
			onEvent(gameEvent);
		}
		agentController.events.Clear();
		return true;
	}	
	
	private void onEvent(GameEvent evt) {
		if (evt.getType() == GameEventType.EnteredRunningMode) {
			mStateMachine.changeState("AgentStateRunningFar");
		}
	}
	
	public override bool reend() {
		agentController.agentGameObject.transform.position = new Vector3(0, 0.67f, -200);
		agentController.agentGameObject.animation.Play("backToOrigin");
		return true;
	}
	public override bool end() { return true;}
}
