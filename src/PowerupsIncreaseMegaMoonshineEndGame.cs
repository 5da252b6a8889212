/*
 * Sells the Mega Moonshine upgrade from the game-over screen through stored amounts 25, 50, 75,
 * 100, 150 and 200, at prices of 200, 400, 800, 2000 and 4000. OnEnable gets the needed components
 * from the assigned GameObjects and draws the current tier. OnClick charges and advances the tier
 * when the balance covers the cost, or moves to the game-over not-enough-coins state otherwise,
 * and then checks the upgrade objective. UpdatePage derives the whole display from the amount
 * saved in PersistentPlayerDataManager, which is the only place the tier is kept.
 */
using UnityEngine;

public class PowerupsIncreaseMegaMoonshineEndGame : MonoBehaviour {

	public GameObject gameControllerObject;
	private GameController gameController;
	
	public GameObject persistentPlayerDataManagerGameObject;
	private PersistentPlayerDataManager persistentPlayerDataManager;
	
	public GameObject LabelScriptMoonShineCashGameObject;
	private LabelScriptMoonShineCash labelScriptMoonShineCash;
	
	public GameObject progressBar;
	/// <summary>
	/// Needs six textures, indexed 0 to 5, matching the six stored amounts.
	/// </summary>
	public Texture[] progressBarTextures;
	/// <summary>
	/// UpdatePage turns this off at amount 200, and this class never enables it again.
	/// </summary>
	public GameObject price;
	public GameObject description;
	public GameObject priceInformation;
	
	private UITexture progressBarUITexture;
	private UILabel descriptionUILabel;
	private UILabel priceInformationLabel;
	
	public GameObject objectivesManagerGameObject;
	private ObjectivesManager objectivesManager;
	
	public GameObject coinSound;
	
	
	// Use this for initialization
	void OnEnable () {
		
		// Because this is OnEnable, component lookups and the redraw repeat each time the object
		// becomes active, so the display picks up the current saved amount.
		objectivesManager = objectivesManagerGameObject.GetComponent<ObjectivesManager>();

		gameController = gameControllerObject.GetComponent<GameController>();
		
		persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		
		labelScriptMoonShineCash = LabelScriptMoonShineCashGameObject.GetComponent<LabelScriptMoonShineCash>();
		
		progressBarUITexture = progressBar.GetComponent<UITexture>();
		descriptionUILabel = description.GetComponent<UILabel>();
		priceInformationLabel = priceInformation.GetComponent<UILabel>();
		
		UpdatePage();
		
	}
	
	void OnClick(){
		
		// A case exists only for the five amounts that still have an upgrade; at 200, or at any
		// other value, the switch does nothing. Example: at 75 with 800 cash, the check is
		// inclusive, so the cash becomes 0 and 100 is stored.
		switch(persistentPlayerDataManager.GetIncreaseMegaMoonshine()){
		
			case 25:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 200){
					coinSound.audio.Play();
					// The negative argument deducts the cost; the new amount is stored before
					// UpdatePage reads it back.
					persistentPlayerDataManager.AddMoonShineCash(-200);
					persistentPlayerDataManager.SetIncreaseMegaMoonshine(50);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					// On a short balance no cash is taken, and the game-over flavour of the
					// not-enough-coins state is set.
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
				}
			break;
			case 50:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 400){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-400);
					persistentPlayerDataManager.SetIncreaseMegaMoonshine(75);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
				}
			break;
			case 75:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 800){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-800);
					persistentPlayerDataManager.SetIncreaseMegaMoonshine(100);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
				}
			break;
			case 100:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 2000){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-2000);
					persistentPlayerDataManager.SetIncreaseMegaMoonshine(150);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
				}
			break;
			case 150:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 4000){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-4000);
					persistentPlayerDataManager.SetIncreaseMegaMoonshine(200);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
				}
			break;
		}
		
		
		// This check happens after any click, successful or not, and its state overrides one set
		// by a failed purchase above.
		if(objectivesManager.IsUpgradeObjectiveAchieved()){
			gameController.SetSceneState((int)GameStateDouble.Estado_Descansar);
		}
		
		
		
		
		
		
		
		
	}
	

	private void UpdatePage(){
		
		switch(persistentPlayerDataManager.GetIncreaseMegaMoonshine()){
		
			case 25:
				// The lowest amount changes only the texture; the description and price stay as
				// the labels already show them.
				progressBarUITexture.mainTexture = progressBarTextures[0];
			break;
			case 50:
				progressBarUITexture.mainTexture = progressBarTextures[1];
				// Each tier displays the cost that OnClick checks at that tier; for example, 150
				// displays 4000, and a click at 150 requires 4000.
				descriptionUILabel.text = "Increase Mega Moonshine \n to 75 moonshines.";
				priceInformationLabel.text = "400";
			break;
			case 75:
				progressBarUITexture.mainTexture = progressBarTextures[2];
				descriptionUILabel.text = "Increase Mega Moonshine \n to 100 moonshines.";
				priceInformationLabel.text = "800";
			break;
			case 100:
				progressBarUITexture.mainTexture = progressBarTextures[3];
				descriptionUILabel.text = "Increase Mega Moonshine \n to 150 moonshines.";
				priceInformationLabel.text = "2000";
			break;
			case 150:
				progressBarUITexture.mainTexture = progressBarTextures[4];
				descriptionUILabel.text = "Increase Mega Moonshine \n to 200 moonshines.";
				priceInformationLabel.text = "4000";
			break;
			case 200:
				// The maxed tier hides the price and writes only the description.
				price.SetActive(false);
				progressBarUITexture.mainTexture = progressBarTextures[5];
				descriptionUILabel.text = "Mega Moonshine increased \n to 200 moonshines!";
			break;
				
		}
		
	}
}
