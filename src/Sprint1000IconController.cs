/*
 * Runs the HUD button for the 1000 sprint booster. A click spends one stored booster, shows the
 * active icon and starts the sprint on the player controller. The displayed texture doubles as the
 * in-use state, so clicks during a sprint do nothing. When sprintFinished is called, a flag makes
 * the next Update switch back to the inactive icon.
 */
using UnityEngine;

public class Sprint1000IconController : MonoBehaviour 
{
	private PersistentPlayerDataManager persistentPlayerDataManager;
	
	private UITexture sprintTexture;
	private Texture enabledSprintTexture;
	private Texture disabledSprintTexture;
	
	private PlayerController playerController;
	
	private bool sprintFinishedEventArrived = false;
	
	void Awake() 
	{
		persistentPlayerDataManager = GameObject.FindGameObjectWithTag( Tags.persistentPlayerDataManager ).GetComponent< PersistentPlayerDataManager >();
		playerController = GameObject.FindGameObjectWithTag( Tags.playerController ).GetComponent< PlayerController >();
		sprintTexture = this.gameObject.GetComponent< UITexture >();
		// Both textures are loaded once, and OnClick compares the displayed texture against this
		// exact reference.
		enabledSprintTexture = Resources.Load( "sprint1000_active" ) as Texture;
		disabledSprintTexture = Resources.Load( "sprint1000_inactive" ) as Texture;
	}
	
	void OnClick()
	{
		//check to see if there are any boosters left and that it is not already in use
		if( persistentPlayerDataManager.GetSprint1000() > 0 && sprintTexture.mainTexture != enabledSprintTexture )
		{
			//decrement the booster count
			persistentPlayerDataManager.SetSprint1000( persistentPlayerDataManager.GetSprint1000() - 1 );
			
			//change the texture
			sprintTexture.mainTexture = enabledSprintTexture;
			
			//activate the sprint
			playerController.activateSprint1000();
		}
	}
	
	void Update()
	{
		setDisabledTexture();
	}
	
	private void setDisabledTexture()
	{
		if( sprintFinishedEventArrived )
		{
			sprintTexture.mainTexture = disabledSprintTexture;
			sprintFinishedEventArrived = false;
		}
	}
	
	/// <summary>
	/// This only sets a flag, and the texture changes in the next Update, so repeated calls before
	/// that frame count as one.
	/// </summary>
	public void sprintFinished()
	{
		sprintFinishedEventArrived = true;
	}
	
}
