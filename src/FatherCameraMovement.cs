/*
 * Drives a follow camera that, in the listed game states, trails the player at a fixed distance,
 * easing its yaw toward the player's heading and its height toward a target chosen by the current
 * camera state. In other states it snaps to a fixed offset. Other scripts switch state through
 * SetCameraTargetState, and a delayed BackToNormalState call returns to Normal and shows the agent
 * body again.
 */
using UnityEngine;

public class FatherCameraMovement : MonoBehaviour 
{
	public GameObject gameControllerObject;
	private GameController gameController;
    public Transform playerTransform;

	public GameObject segmentDetectorScriptGameObject;
	private SegmentDetectorScript segmentDetectorScript;

	/// <summary>
	/// Accepted values are "Normal", "Jump" and "Slide"; any other string skips the switch and
	/// keeps the previous height and damping.
	/// </summary>
	private string cameraTargetState = "Normal";
	private float heightDamping = 10f;

	private float cameraHeight = 2f;
	private Vector3 newPos;

	public GameObject dust;

	public GameObject agentFather;
	private bool isAgentHidden;
	private GameObject agentBody;
	
	private Transform followToNodeTransform;
	
	void Awake()
	{
		agentBody = GameObject.FindGameObjectWithTag(Tags.agentBody);
		playerTransform = GameObject.FindGameObjectWithTag(Tags.playerController).transform;
		followToNodeTransform = GameObject.FindGameObjectWithTag(Tags.followToNode).transform;
	}
	
	void Start()
	{
		gameController = gameControllerObject.GetComponent<GameController>();
		segmentDetectorScript = segmentDetectorScriptGameObject.GetComponent<SegmentDetectorScript>();
	}

	void Update ()
	{
		if (gameController.sceneState == (int)GameStateDouble.Estado_Corriendo ||
		    gameController.sceneState == (int)GameStateDouble.Estado_FinCorrida ||
			gameController.sceneState == (int)GameStateDouble.Estado_Pause || 
			gameController.sceneState == (int)GameStateDouble.Estado_Corriendo_After_Pause ||
		    gameController.sceneState == (int)GameStateDouble.Estado_Menu_Sure_Restart ||
		    gameController.sceneState == (int)GameStateDouble.Estado_Menu_Sure_Menu ||
		    gameController.sceneState == (int)GameStateDouble.Estado_Comprar_Upgrades ||
		    gameController.sceneState == (int)GameStateDouble.Estado_Countdown_After_Pause ||
		    gameController.sceneState == (int)GameStateDouble.Estado_More_Coins_From_Gameover || 
		    gameController.sceneState == (int)GameStateDouble.Estado_Descansar ||
		    gameController.sceneState == (int)GameStateDouble.Estado_Continue_With_Extra_Life ||
		    gameController.sceneState == (int)GameStateDouble.Estado_Show_Add_From_Main_Menu ||
		    gameController.sceneState == (int)GameStateDouble.Estado_Back_To_Main_Menu)
		{
            GameObject segmentGameObject = segmentDetectorScript.ReturnCloserSegmentGameObject();
			
			switch(cameraTargetState)
			{
			case "Normal":
				heightDamping = 10f;
				if (segmentGameObject.name == "swamp1(Clone)")
				{
					cameraHeight = Config.CAMERA_HEIGHT - 3f;
				}
				else
				{
					cameraHeight = Config.CAMERA_HEIGHT;
				}
				// While in Normal this is queued again every frame, but it only resets state that
				// is already Normal.
				Invoke("BackToNormalState", 0.65f);
				break;
			case "Jump":
				// At 60 fps, 100 × 0.0167 ≈ 1.67, which Mathf.Lerp clamps to 1, so the height
				// reaches its target in one frame; Normal's 10 gives about 0.17 of the gap per
				// frame.
				heightDamping = 100f;
				if (segmentGameObject.name == "swamp1(Clone)")
				{
					cameraHeight = Config.CAMERA_HEIGHT - 3f;
				}
				else
				{
					cameraHeight = Config.CAMERA_HEIGHT;
				}
				Invoke("BackToNormalState", 0.75f);
				break;
			case "Slide":
				// On any other segment Slide changes nothing and schedules no return, so it lasts
				// until SetCameraTargetState is called again.
				if (segmentGameObject.name == "forest slide only(Clone)" || segmentGameObject.name == "forest slide or jump(Clone)" ||
					segmentGameObject.name == "swamp slide only(Clone)" || segmentGameObject.name == "swamp slide or jump(Clone)" ||
					segmentGameObject.name == "cave slide only(Clone)" || segmentGameObject.name == "cave slide or jump(Clone)" ||
					segmentGameObject.name == "town slide only(Clone)" || segmentGameObject.name == "town slide or jump(Clone)" )
				{
					heightDamping = 10f;
					cameraHeight = Config.CAMERA_HEIGHT_SLIDE;
					Invoke("BackToNormalState", 0.6f);
					dust.SetActive(false);
					
					if (!isAgentHidden)
					{
						isAgentHidden = true;
						agentBody.renderer.enabled = false;
					}
					
					GameObject[] flyingMoonshines = GameObject.FindGameObjectsWithTag("Flying_Moonshine");
					if (flyingMoonshines != null)
					{
						for(int i = 0; i < flyingMoonshines.Length; i++)
						{
							flyingMoonshines[i].gameObject.SetActive(false);
						}
					}
				}
				break;
			}
			
			float yAngle = playerTransform.eulerAngles.y;
			float currentAngle = transform.eulerAngles.y;
			
			// LerpAngle takes the short way round, so a turn from 350° to 10° passes through 0
			// rather than 180.
			currentAngle = Mathf.LerpAngle(currentAngle, yAngle, Config.CAMERA_TURN_ROTATION_DAMPING * Time.deltaTime);
			
			Quaternion rotation = Quaternion.Euler(0f, currentAngle, 0);
			
			float tempCameraHeight = transform.position.y;
				tempCameraHeight = Mathf.Lerp(tempCameraHeight, cameraHeight, heightDamping*Time.deltaTime);
			
			// Position is rebuilt from the player each frame: step back CAMERA_DISTANCE along the
			// smoothed yaw, then replace y with the eased height, so only yaw and height lag.
			transform.position = playerTransform.position;
			transform.position -= rotation * Vector3.forward * Config.CAMERA_DISTANCE;
			
			transform.position = new Vector3(transform.position.x, tempCameraHeight, transform.position.z);
			transform.LookAt(followToNodeTransform);
		}
		else
		{
			// In other states the camera is fixed relative to the player with no rotation, and the
			// camera state is not advanced.
			transform.position = playerTransform.position + new Vector3(0.5f, 4f, -5.110487f);
			transform.rotation = Quaternion.identity;
		}
	}
	
	public void SetCameraTargetState(string state)
	{
		// Cancelling first stops a pending return to Normal from overriding the new state early.
		CancelInvoke("BackToNormalState");
		cameraTargetState = state;
	}
	
	private void BackToNormalState()
	{
		isAgentHidden = false;
		agentBody.renderer.enabled = true;
		cameraTargetState = "Normal";
	}
}
