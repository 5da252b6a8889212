using UnityEngine;

public class SceneStateButtonController: MonoBehaviour
{
	// A GameStateDouble value, set per button in the scene.
	public int state;
	
	private GameController gameController;
	
	void Awake()
	{
		// The tagged game controller must exist and be active at Awake.
		gameController = GameObject.FindGameObjectWithTag( Tags.gameController ).GetComponent< GameController >();
	}
	
	void OnClick()
	{
		gameController.SetSceneState( state );
	}
	
	//end class
}
