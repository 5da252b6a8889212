/*
 * The agent runs far behind the runner. A mistake brings it close.
 */
public class AgentStateRunningFar : AgentStateRunning {

	public AgentStateRunningFar(StateMachine stateMachine, AgentController agent) : base(stateMachine, agent, "AgentStateRunningFar", Config.FAR_AGENT_DISTANCE, "AgentStateRunningClose", null) {
	}

	public override bool reini() {
		agentController.run();
		return base.reini();
	}
}
