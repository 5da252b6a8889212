/*
 * Handles the end-game menu button for character 4. A click makes it the default, and first buys
 * it for 100000 moonshine cash if its unlock flag is not yet set. OnEnable caches the labels and
 * services and shows the character as active when 4 is already the default. OnClick chooses
 * between switching, buying and reporting too little cash. ActiveCurrently hides the price and
 * rewrites all five status labels. The upgrade objective is checked after every click.
 */
using UnityEngine;

public class UpgradeCharacter4EndGameMenu : MonoBehaviour
{
	public GameObject price;
	
	public GameObject character0InformationGameObject;
	private UILabel character0Information;
	public GameObject character1InformationGameObject;
	private UILabel character1Information;
	public GameObject character2InformationGameObject;
	private UILabel character2Information;
	public GameObject character3InformationGameObject;
	private UILabel character3Information;
	/// <summary>
	/// This label is assigned in the inspector; the other four are fetched in OnEnable.
	/// </summary>
	public UILabel character4Information;
	
	// Persistent player data manager
	public GameObject persistentPlayerDataManagerGameObject;
	private PersistentPlayerDataManager persistentPlayerDataManager;
	
	// Label script moonshine
	public GameObject LabelScriptMoonShineCashGameObject;
	private LabelScriptMoonShineCash labelScriptMoonShineCash;
	
	// Game controller
	public GameObject gameControllerObject;
	private GameController gameController;
	
	// Objectives manager
	public GameObject objectivesManagerGameObject;
	private ObjectivesManager objectivesManager;
	
	// Purchase coin sound
	public GameObject coinSound;
	
	public void OnEnable()
	{
		character0Information = character0InformationGameObject.GetComponent<UILabel>();
		character1Information = character1InformationGameObject.GetComponent<UILabel>();
		character2Information = character2InformationGameObject.GetComponent<UILabel>();
		character3Information = character3InformationGameObject.GetComponent<UILabel>();
		
		gameController = gameControllerObject.GetComponent<GameController>();
		persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		labelScriptMoonShineCash = LabelScriptMoonShineCashGameObject.GetComponent<LabelScriptMoonShineCash>();
		
		objectivesManager = objectivesManagerGameObject.GetComponent<ObjectivesManager>();
		
		if(persistentPlayerDataManager.GetDefaultCharacter() == 4)
		{
			ActiveCurrently();
		}
	}
	
	// If the purchase is made, change state to teenager is now
	// the default character to use and is currently the active character
	// If it is not made, change state to the end game purchase state
	public void OnClick()
	{
		// If 4 is already the default, this block is skipped, so the player is not charged again
		// and only the objective check runs.
		if(persistentPlayerDataManager.GetDefaultCharacter() != 4)
		{
			if(persistentPlayerDataManager.GetIsTeenagerActive())
			{
				persistentPlayerDataManager.SetDefaultCharacter(4);
				ActiveCurrently();
			}
			else
			{
				// Example: 100001 cash passes the >= test and leaves 1, while 99999 fails it. Once
				// SetIsTeenagerActive has run, later clicks take the free branch above.
				if(persistentPlayerDataManager.GetMoonShineCash() >= 100000)
				{
					persistentPlayerDataManager.AddMoonShineCash(-100000);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					coinSound.audio.Play();
					persistentPlayerDataManager.SetIsTeenagerActive();
					persistentPlayerDataManager.SetDefaultCharacter(4);
					ActiveCurrently();
				}
				else
				{
					// Nothing is changed here; the controller switches to the game-over variant of
					// the not-enough-coins state.
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
				}
			}
		}
		
		// Runs after every click, including one that found too little cash. If it passes, this
		// state change comes after that one.
		if(objectivesManager.IsUpgradeObjectiveAchieved())
		{
			gameController.SetSceneState((int)GameStateDouble.Estado_Descansar);
		}
	}
	
	private void ActiveCurrently()
	{
		price.SetActive(false);
		character0Information.text = "Inactive";
		character1Information.text = "Inactive";
		character2Information.text = "Inactive";
		character3Information.text = "Inactive";
		character4Information.text = "Currently Active";
	}
}
