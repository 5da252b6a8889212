using UnityEngine;


//controls the behaviour of the sprint btoon on the HUD
public class SprintIconController : MonoBehaviour 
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
		enabledSprintTexture = Resources.Load( "sprint500_active" ) as Texture;
		disabledSprintTexture = Resources.Load( "sprint500_inactive" ) as Texture;
	}
	
	/// <summary>
	/// The active texture doubles as the in-use flag, so a click during a running sprint neither
	/// spends a booster nor restarts it.
	/// </summary>
	void OnClick()
	{
		//check to see if there are any boosters left and that it is not already in use
		if( persistentPlayerDataManager.GetSprint500() > 0 && sprintTexture.mainTexture != enabledSprintTexture )
		{
			//decrement the booster count
			persistentPlayerDataManager.SetSprint500( persistentPlayerDataManager.GetSprint500() - 1 );
			
			//change the texture
			sprintTexture.mainTexture = enabledSprintTexture;
			
			//activate the sprint
			playerController.activateSprint();
		}
	}
	
	void Update()
	{
		setDisabledTexture();
	}
	
	/// <summary>
	/// Resetting the flag makes the swap back happen only once per sprintFinished call.
	/// </summary>
	private void setDisabledTexture()
	{
		if( sprintFinishedEventArrived )
		{
			sprintTexture.mainTexture = disabledSprintTexture;
			sprintFinishedEventArrived = false;
		}
	}
	
	/// <summary>
	/// Only sets a flag; the next Update restores the inactive texture.
	/// </summary>
	public void sprintFinished()
	{
		sprintFinishedEventArrived = true;
	}
	
}
