/*
 * Keeps the agent hidden and placed at its local origin height. It moves to the cinematic state on
 * an EnteredCinematicMode event and discards every other queued event.
 */
using UnityEngine;

public class AgentStateIdle : State {
	
	private AgentController agentController;
	private float timer;

	public AgentStateIdle(StateMachine stateMachine, AgentController agent) : base(stateMachine, "AgentStateIdle") {
		agentController = agent;
	}
	
	public override bool ini() {
		return true;
	}
	
	public override bool reini() {
		// Deactivating the object hides it, and the cinematic state's reini activates it again.
		agentController.agentGameObject.SetActive(false);
		agentController.agentGameObject.transform.localPosition = new Vector3(0, 0.67f, 0);
		return true;
	}
	
	public override bool update() {
		foreach(GameEvent gameEvent in agentController.events.ToArray()) {
			onEvent(gameEvent);
		}
		// Clearing after the loop stops an event from being handled twice on later frames.
		agentController.events.Clear();
		
		return true;
	}
	
	private void onEvent(GameEvent evt) {
		if (evt.getType() == GameEventType.EnteredCinematicMode) {
			mStateMachine.changeState("AgentStateCinematic");
		}
	}
	
	public override bool reend() { return true;}
	public override bool end() 	{ return true;}
}
