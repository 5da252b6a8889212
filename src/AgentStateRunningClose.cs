/*
 * The agent runs close behind the runner while it is in mistake mode, and drops back when mistake
 * mode ends.
 */
public class AgentStateRunningClose : AgentStateRunning {

	public AgentStateRunningClose(StateMachine stateMachine, AgentController agent) : base(stateMachine, agent, "AgentStateRunningClose", Config.CLOSE_AGENT_DISTANCE, null, "AgentStateRunningFar") {
	}
}
