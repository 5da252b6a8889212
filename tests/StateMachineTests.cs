using UnityEngine;
using Xunit;

public class StateMachineTests
{
	[Fact]
	public void ChangingStateEndsTheOldOneAndEntersTheNew()
	{
		Engine.Reset();
		AgentController agent = new GameObject("agent controller").AddComponent<AgentController>();
		agent.agentGameObject = new GameObject("agent");
		agent.agentGameObject.AddComponent<Animation>();
		StateMachine machine = new StateMachine();
		new AgentStateCinematic(machine, agent);
		new AgentStateIdle(machine, agent);

		machine.changeState("AgentStateIdle");
		Assert.False(agent.agentGameObject.activeSelf);

		agent.addEvent(new GameEvent(GameEventType.EnteredCinematicMode));
		machine.update();
		Assert.True(agent.agentGameObject.activeSelf);
		Assert.Equal(new Vector3(0, 0.67f, -2f), agent.agentGameObject.transform.position);

		machine.changeState("AgentStateIdle");
		Assert.True(agent.agentGameObject.animation.IsPlaying("backToOrigin"));
		Assert.Equal(new Vector3(0, 0.67f, 0), agent.agentGameObject.transform.localPosition);
		Assert.False(agent.agentGameObject.activeSelf);
	}
}
