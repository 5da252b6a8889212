/*
 * The agent runs far behind the runner.
 */
using UnityEngine;

public class AgentStateRunningFar : State {

	private AgentController agentController;

	public AgentStateRunningFar(StateMachine stateMachine, AgentController agent) : base(stateMachine, "AgentStateRunningFar") {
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
