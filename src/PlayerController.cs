/*
 * The runner: its character, pickups, power-ups and mistakes. Listeners added with addListener get
 * the runner's events.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerController : MonoBehaviour {

	public bool isCinematicTime;
	public bool shieldMode;

	public GameObject magnetSphere;
	public GameObject flyingMoonshinesObjectPoolerGameObject;
	public GameObject throwJar;
	public Material shieldMaterial;

	private const float JUMP_TIME = 0.75f;
	private const float SLIDE_TIME = 0.75f;
	// The crash plays this long before the run is ended or continued.
	private const float KILL_DELAY = 1.5f;

	private List<GameEventReceiver> listeners = new List<GameEventReceiver>();

	private GameController gameController;
	private PersistentPlayerDataManager persistentPlayerDataManager;
	private ObjectivesManager objectivesManager;
	private MoonshineJarController moonshineJarController;
	private MoonShinesObjectPooler flyingMoonshinesObjectPooler;
	private PlayerXAxisControllerScript playerXAxisController;
	private FatherCameraMovement fatherCamera;

	private GameObject player;
	private Animations playerAnimations;
	private Renderer playerRenderer;
	private Material playerMaterial;

	private bool isJumping;
	private bool isSliding;
	private bool isDead;
	private bool mistakeMode;
	// Boosts and sprints: fast and unhurt until boostEndDistance, then unhurt a little longer.
	public bool boostMode;
	private bool boostProtection;
	private float boostEndDistance;
	private float velocityBeforeBoost;
	public bool sprint500Mode;
	public bool sprint1000Mode;
	// Coins that went into the jar this run; each full hundred gives a mega moonshine.
	private int jarMoonshines;

	void Start() {
		gameController = GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent<GameController>();
		persistentPlayerDataManager = GameObject.FindGameObjectWithTag(Tags.persistentPlayerDataManager).GetComponent<PersistentPlayerDataManager>();
		objectivesManager = gameController.objectivesManagerGameObject.GetComponent<ObjectivesManager>();
		moonshineJarController = gameController.moonshinejarControllerGameObject.GetComponent<MoonshineJarController>();
		flyingMoonshinesObjectPooler = flyingMoonshinesObjectPoolerGameObject.GetComponent<MoonShinesObjectPooler>();
		playerXAxisController = gameController.playerXAxisControllerGameObject.GetComponent<PlayerXAxisControllerScript>();
		fatherCamera = GameObject.FindGameObjectWithTag(Tags.fatherCamera).GetComponent<FatherCameraMovement>();
		addListener(gameController.agentControllerGameObject.GetComponent<AgentController>());
	}

	public void addListener(GameEventReceiver listener) {
		listeners.Add(listener);
	}

	public void sendEvent(GameEventType type) {
		foreach(GameEventReceiver listener in listeners) {
			listener.addEvent(new GameEvent(type));
		}
	}

	void Update() {
		if(boostMode && gameController.distance >= boostEndDistance) {
			EndBoost();
		}
	}

	/// <summary>
	/// Puts the runner back in its place and clears what the last run left on it.
	/// </summary>
	public void ResetPlayerControllerPositionAndRotation() {
		transform.localPosition = Vector3.zero;
		transform.localRotation = Quaternion.identity;
		CancelInvoke();
		if(shieldMode) {
			ExitShieldMode();
		}
		magnetSphere.SetActive(false);
		isJumping = false;
		isSliding = false;
		isDead = false;
		mistakeMode = false;
		boostMode = false;
		boostProtection = false;
		sprint500Mode = false;
		sprint1000Mode = false;
		jarMoonshines = 0;
	}

	/// <summary>
	/// Input waits while the cinematic plays; GameController enters running mode 2 s after it starts.
	/// </summary>
	public void SetNoActiveCinematicTime() {
		isCinematicTime = true;
		Invoke("EndCinematicTime", 2.0f);
	}

	private void EndCinematicTime() {
		isCinematicTime = false;
	}

	public void StopAnimation() {
		player.animation.Stop();
		animation.Stop();
	}

	public void ExitShieldMode() {
		shieldMode = false;
		ResetTexture();
	}

	// UpdateTimers calls this every second once its timer is at 0.
	public void ExitMistakeMode() {
		if(mistakeMode) {
			mistakeMode = false;
			sendEvent(GameEventType.PlayerExitMistakeMode);
		}
	}

	public void HideMagnetSphere() {
		magnetSphere.SetActive(false);
	}

	/// <summary>
	/// Takes the character GameController has just switched on.
	/// </summary>
	public void SearchPlayer() {
		player = gameController.characterArray[persistentPlayerDataManager.GetDefaultCharacter()];
		playerAnimations = player.GetComponent<Animations>();
		playerRenderer = player.GetComponentInChildren<Renderer>();
		playerMaterial = playerRenderer.sharedMaterial;
	}

	public void ResetTexture() {
		playerRenderer.sharedMaterial = playerMaterial;
	}

	public void Jump() {
		if(isDead || isJumping) {
			return;
		}
		CancelInvoke("EndSlide");
		isSliding = false;
		isJumping = true;
		Invoke("EndJump", JUMP_TIME);
		playerAnimations.Jump();
		animation.Play("Jump");
		fatherCamera.SetCameraTargetState("Jump");
		sendEvent(GameEventType.PlayerJumped);
	}

	private void EndJump() {
		isJumping = false;
	}

	public void Slide() {
		if(isDead || isSliding) {
			return;
		}
		CancelInvoke("EndJump");
		isJumping = false;
		isSliding = true;
		Invoke("EndSlide", SLIDE_TIME);
		playerAnimations.Slide();
		animation.Play("Slide");
		fatherCamera.SetCameraTargetState("Slide");
		sendEvent(GameEventType.PlayerSlided);
	}

	private void EndSlide() {
		isSliding = false;
	}

	public void Throw() {
		if(isDead) {
			return;
		}
		playerAnimations.Throw();
		Instantiate(throwJar, transform.position + transform.forward + Vector3.up, transform.rotation);
	}

	public void activateSprint() {
		sprint500Mode = true;
		objectivesManager.headStartCounter++;
		StartBoost(500);
	}

	public void activateSprint1000() {
		sprint1000Mode = true;
		objectivesManager.headStartCounter++;
		StartBoost(1000);
	}

	private void StartBoost(float metres) {
		if(!boostMode) {
			velocityBeforeBoost = gameController.sceneVelocity;
			boostEndDistance = 0;
		}
		boostMode = true;
		boostProtection = true;
		CancelInvoke("EndBoostProtection");
		boostEndDistance = Mathf.Max(boostEndDistance, gameController.distance + metres);
		gameController.sceneVelocity = Config.SPEEDBOST_VELOCITY;
	}

	private void EndBoost() {
		boostMode = false;
		gameController.sceneVelocity = velocityBeforeBoost;
		// The runner stays unhurt a while, so it is not thrown onto an obstacle as it slows down.
		Invoke("EndBoostProtection", Config.SPEEDBOST_TIME);
		if(sprint500Mode) {
			sprint500Mode = false;
			gameController.sprint500Texture.GetComponent<SprintIconController>().sprintFinished();
			sendEvent(GameEventType.SprintFinished);
		}
		if(sprint1000Mode) {
			sprint1000Mode = false;
			gameController.sprint1000Texture.GetComponent<Sprint1000IconController>().sprintFinished();
			sendEvent(GameEventType.SprintFinished);
		}
	}

	private void EndBoostProtection() {
		boostProtection = false;
	}

	void OnTriggerEnter(Collider other) {
		if(isDead) {
			return;
		}
		switch(other.tag) {
		case "Moonshine":
			TakeMoonshine(other.gameObject, 1);
			break;
		case "MoonshineBlue":
			TakeMoonshine(other.gameObject, 2);
			break;
		case "MoonshineRed":
			TakeMoonshine(other.gameObject, 3);
			break;
		case "Magnet":
			Destroy(other.gameObject);
			magnetSphere.SetActive(true);
			gameController.AddTimeToMagnetSphereTimer(persistentPlayerDataManager.GetIncreaseMagnet());
			objectivesManager.AddMagnet();
			sendEvent(GameEventType.MagnetTaken);
			break;
		case "Shield":
			Destroy(other.gameObject);
			shieldMode = true;
			playerRenderer.sharedMaterial = shieldMaterial;
			gameController.AddTimeToShieldTimer(persistentPlayerDataManager.GetIncreaseShield());
			objectivesManager.AddShield();
			sendEvent(GameEventType.ShieldTaken);
			break;
		case "SpeedBoost":
			Destroy(other.gameObject);
			StartBoost(persistentPlayerDataManager.GetIncreaseSpeedBoost());
			objectivesManager.AddSpeedBoost();
			sendEvent(GameEventType.SpeedBoostTaken);
			break;
		case "4":
			HitObstacle(other.name);
			break;
		}
	}

	private void TakeMoonshine(GameObject moonshine, int value) {
		moonshine.SetActive(false);
		flyingMoonshinesObjectPooler.GetPooledObject().SetActive(true);
		gameController.SetMoonshinesToken(value);
		moonshineJarController.UpdateMoonshineJar(value);
		sendEvent(GameEventType.MoonshineTaken);

		int fullJars = jarMoonshines / 100;
		jarMoonshines += value;
		if(jarMoonshines / 100 > fullJars) {
			gameController.SetMoonshinesToken(persistentPlayerDataManager.GetIncreaseMegaMoonshine());
			objectivesManager.AddMegaMoonshine();
			objectivesManager.bonusMeterFilled++;
		}
	}

	/// <summary>
	/// The wall at the end of a turn kills at once; anything else is cleared by the right move or
	/// a power-up, trips the runner, or kills it when it has already tripped.
	/// </summary>
	private void HitObstacle(string obstacle) {
		if(obstacle == "Wall") {
			Die(obstacle);
			return;
		}
		if(shieldMode || boostMode || boostProtection) {
			return;
		}
		if((obstacle == "Obstacle Jump" && isJumping) ||
		   (obstacle == "Obstacle Slide" && isSliding) ||
		   (obstacle == "Obstacle Jump Or Slide" && (isJumping || isSliding))) {
			return;
		}
		if(mistakeMode) {
			Die(obstacle);
		} else {
			mistakeMode = true;
			playerAnimations.Trip();
			gameController.AddTimeToMistakeModeTimer((int)Config.MISTAKE_MODE_TIME);
			sendEvent(GameEventType.MistakeMade);
			sendEvent(GameEventType.PlayerMadeMistake);
		}
	}

	private void Die(string obstacle) {
		isDead = true;
		// Ended quietly, so the timer running out after death doesn't call the agent back.
		mistakeMode = false;
		isCinematicTime = true;
		playerXAxisController.lateralMovementActive = false;
		// Frozen rather than stopped, so a continue runs on at the same speed.
		gameController.FreezeSceneVelocity();
		if(isJumping) {
			playerAnimations.CrashJump();
		} else if(obstacle == "Hole") {
			playerAnimations.Fall();
		} else {
			playerAnimations.Crash();
		}
		sendEvent(GameEventType.PlayerDied);
		Invoke("Kill", KILL_DELAY);
	}

	/// <summary>
	/// An extra life continues the run on the next segment (unhurt until the countdown ends);
	/// without one the run ends through the ad.
	/// </summary>
	private void Kill() {
		gameController.StopGameVelocity();
		if(persistentPlayerDataManager.GetExtraLife() > 0) {
			persistentPlayerDataManager.SetExtraLife(persistentPlayerDataManager.GetExtraLife() - 1);
			objectivesManager.resurrectCounter++;
			isDead = false;
			shieldMode = true;
			sendEvent(GameEventType.PlayerExitMistakeMode);
			playerAnimations.Idle();
			gameController.SetSceneState((int)GameStateDouble.Estado_Continue_With_Extra_Life);
		} else {
			gameController.SetSceneState((int)GameStateDouble.Estado_Show_Add_From_Main_Menu);
		}
	}
}
