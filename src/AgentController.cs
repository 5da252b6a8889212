/*
 * Builds the agent's state machine, advances it every frame, moves the agent behind the runner
 * (follow), and sends jump, slide, run and return requests to two animation components: this
 * object's and the agent model's. Events added through addEvent wait in a public list until the
 * current state (idle, cinematic or running) reads and clears it during its update.
 */
using UnityEngine;
using System.Collections.Generic;

public class AgentController : MonoBehaviour, GameEventReceiver {
	public GameObject playerFatherObject;
	public GameObject agentGameObject;
	private Agent agent;
	public GameObject agentBody;
	public GameObject PlayerXAxisController;
	private StateMachine agentStateMachine;
	
	public List<GameEvent> events = new List<GameEvent>(); 

	private void Awake() {
		agent = agentGameObject.GetComponent<Agent>();
		agentBody = GameObject.FindGameObjectWithTag(Tags.agentBody);
		agentStateMachine = new StateMachine();
		new AgentStateRunningFar(agentStateMachine, this);
		new AgentStateRunningClose(agentStateMachine, this);
		new AgentStateCinematic(agentStateMachine, this);
		new AgentStateIdle(agentStateMachine, this);
		// A speed of 0.416 slows this object's Jump and Slide clips to under half their authored
		// rate.
		animation["Jump"].speed = 0.416f;
		animation["Slide"].speed = 0.416f;
		// Starts in the idle state, whose reini deactivates the agent object until a cinematic
		// event arrives.
		agentStateMachine.changeState("AgentStateIdle");
	}

	public void Update()  {
		agentStateMachine.update();
	}

	public void jump() {
		agentGameObject.animation.Play("jump");
		animation.Play("Jump");
	}

	public void slide() { 
		agentGameObject.animation.Play("slide");
		animation.Play("Slide");
	}

	public void run() {
		// Stopping this object's animations ends any Jump or Slide clip before the model goes back
		// to its idle clip.
		animation.Stop();
		agentGameObject.animation.Play("idle");
	}

	// Places the agent that far behind the runner, on its line and facing its way.
	public void follow(float distance) {
		Transform runner = PlayerXAxisController.transform;
		Transform agent = agentGameObject.transform;
		Vector3 position = runner.position - playerFatherObject.transform.forward * distance;
		agent.position = new Vector3(position.x, agent.position.y, position.z);
		agent.rotation = playerFatherObject.transform.rotation;
	}

	public void backToOrigin() {
		agentGameObject.animation.Play("backToOrigin");
	}
	
	public void addEvent(GameEvent gameEvent) {
		events.Add(gameEvent);
	}
	
	private void OnDestroy() {

	}
}
