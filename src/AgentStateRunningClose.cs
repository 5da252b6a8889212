/*
 * The agent runs close behind the runner.
 */
using UnityEngine;

public class AgentStateRunningClose : State {

	private AgentController agentController;

	public AgentStateRunningClose(StateMachine stateMachine, AgentController agent) : base(stateMachine, "AgentStateRunningClose") {
		agentController = agent;
	}

	public override bool ini() { return true; }
	public override bool reini() { return true; }
	public override bool update() {
		agentController.events.Clear();
		return true;
	}
	public override bool reend() { return true; }
	public override bool end() { return true; }
}
