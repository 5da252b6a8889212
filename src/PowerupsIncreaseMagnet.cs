/*
 * Sells the next magnet-duration level for moonshine cash and keeps the shop page in step with the
 * level saved in PersistentPlayerDataManager. OnEnable caches the components it needs and draws
 * the page. OnClick reads the saved level and, if the balance covers its price, deducts the price,
 * saves the next level, refreshes the cash label and redraws the page. Levels run 15 to 40 in
 * steps of 5, and each level is a case in both OnClick and UpdatePage, so any change to the levels
 * must be made in both switches.
 */
using UnityEngine;

public class PowerupsIncreaseMagnet : MonoBehaviour
{
	// Game controller
	public GameObject gameControllerObject;
	private GameController gameController;

	// Persistent player data manager
	public GameObject persistentPlayerDataManagerGameObject;
	private PersistentPlayerDataManager persistentPlayerDataManager;
	
	// Label script moonshine
	public GameObject LabelScriptMoonShineCashGameObject;
	private LabelScriptMoonShineCash labelScriptMoonShineCash;
	
	// Progress bar
	public GameObject progressBar;
		
	// Progress bar textures
	public Texture[] progressBarTextures;
	
	// Price label button
	public GameObject price;
	
	// Description label
	public GameObject description;
	
	// Price information
	public GameObject priceInformation;
	
	/// <summary>
	/// Cached in OnEnable from progressBar, description and priceInformation so that UpdatePage can
	/// write through them directly.
	/// </summary>
	private UITexture progressBarUITexture;
	private UILabel descriptionUILabel;
	private UILabel priceInformationLabel;
	
	// Objectives manager
	public GameObject objectivesManagerGameObject;
	private ObjectivesManager objectivesManager;
	
	// Purchase coin sound
	public GameObject coinSound;

	/// <summary>
	/// Unity calls this each time the object is enabled, so the lookups and the redraw happen every
	/// time the page is shown. The lookups must come first because UpdatePage reads
	/// persistentPlayerDataManager and the cached UI components.
	/// </summary>
	public void OnEnable()
	{
		objectivesManager = objectivesManagerGameObject.GetComponent<ObjectivesManager>();
		
		gameController = gameControllerObject.GetComponent<GameController>();
		persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		labelScriptMoonShineCash = LabelScriptMoonShineCashGameObject.GetComponent<LabelScriptMoonShineCash>();
		
		progressBarUITexture = progressBar.GetComponent<UITexture>();
		descriptionUILabel = description.GetComponent<UILabel>();
		priceInformationLabel = priceInformation.GetComponent<UILabel>();
		
		UpdatePage();
	}
	
	// Button for buying a longer magnet duration
	public void OnClick()
	{
		// The saved level picks both the price and the next level: 15 costs 200 for 20, 20 costs
		// 400 for 25, 25 costs 800 for 30, 30 costs 2000 for 35, and 35 costs 4000 for 40. At 40,
		// or any unlisted value, no case matches, so nothing is charged.
		int magnetDuration = persistentPlayerDataManager.GetIncreaseMagnet();
		
		switch(magnetDuration)
		{
			case 15:
				// Example: with 250 cash at level 15, 250 >= 200, so the balance becomes 50, the
				// level becomes 20, and UpdatePage shows texture 1 and the price 400. An exact
				// balance of 200 also passes.
				if(persistentPlayerDataManager.GetMoonShineCash() >= 200)
				{
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-200);
					persistentPlayerDataManager.SetIncreaseMagnet(20);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}
				else
				{
					// Nothing is saved here; the controller switches to the not-enough-coins state
					// for the menu.
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
				}
				break;
			case 20:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 400)
				{
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-400);
					persistentPlayerDataManager.SetIncreaseMagnet(25);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}
				else
				{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
				}
				break;
			case 25:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 800)
				{
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-800);
					persistentPlayerDataManager.SetIncreaseMagnet(30);
					labelScriptMoonShineCash.UpdateMoonshineCash();	
					UpdatePage();
				}
				else
				{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
				}
				break;
			case 30:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 2000)
				{
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-2000);
					persistentPlayerDataManager.SetIncreaseMagnet(35);
					labelScriptMoonShineCash.UpdateMoonshineCash();	
					UpdatePage();
				}
				else
				{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
				}
				break;
			case 35:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 4000)
				{
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-4000);
					persistentPlayerDataManager.SetIncreaseMagnet(40);
					labelScriptMoonShineCash.UpdateMoonshineCash();	
					UpdatePage();
				}
				else
				{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
				}
				break;
		}
		
		// Runs after every click, including failed purchases and clicks at the top level. If it
		// passes, this state change comes after any state change made in the switch.
		if(objectivesManager.IsUpgradeObjectiveAchieved())
		{
			gameController.SetSceneState((int)GameStateDouble.Estado_Descansar);
		}
	}
	
	// Update the page
	private void UpdatePage()
	{
		// Redraws the page from the saved level alone. The price text shown for each level must
		// match the price that OnClick charges at that level.
		int magnetDuration = persistentPlayerDataManager.GetIncreaseMagnet();
		
		switch(magnetDuration)
		{
			// Only the texture is set here, so the description and price labels keep whatever text
			// they already hold.
			case 15:
				progressBarUITexture.mainTexture = progressBarTextures[0];
				break;
			case 20:
				progressBarUITexture.mainTexture = progressBarTextures[1];
				descriptionUILabel.text = "Increase duration of \n Magnet to 25 seconds.";
				priceInformationLabel.text = "400";
				break;
			case 25:
				progressBarUITexture.mainTexture = progressBarTextures[2];
				descriptionUILabel.text = "Increase duration of \n Magnet to 30 seconds.";
				priceInformationLabel.text = "800";
				break;
			case 30:
				progressBarUITexture.mainTexture = progressBarTextures[3];
				descriptionUILabel.text = "Increase duration of \n Magnet to 35 seconds.";
				priceInformationLabel.text = "2000";
				break;
			case 35:
				progressBarUITexture.mainTexture = progressBarTextures[4];
				descriptionUILabel.text = "Increase duration of \n Magnet to bonus.";
				priceInformationLabel.text = "4000";
				break;
			// At this level the price object is hidden and texture index 5 is used, so
			// progressBarTextures needs at least six entries. A value outside these cases leaves
			// the page unchanged.
			case 40:
				price.SetActive(false);
				progressBarUITexture.mainTexture = progressBarTextures[5];
				descriptionUILabel.text = "Magnet increased to \n 35 seconds and bonus!";
				break;
		}
	}
}
