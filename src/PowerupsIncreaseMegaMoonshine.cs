/*
 * Sells the Mega Moonshine upgrade from the menu by moving a stored amount through 25, 50, 75,
 * 100, 150 and 200, at prices of 200, 400, 800, 2000 and 4000. OnEnable resolves the components
 * behind the Inspector references and renders the page. OnClick uses the stored amount to pick a
 * cost and a successor; it either deducts cash and stores the successor, or switches to the menu's
 * not-enough-coins state. It then tests the upgrade objective. UpdatePage always reads the amount
 * back from PersistentPlayerDataManager, so the display follows the saved value rather than any
 * field here.
 */
using UnityEngine;

public class PowerupsIncreaseMegaMoonshine : MonoBehaviour {

	public GameObject gameControllerObject;
	private GameController gameController;
	
	public GameObject persistentPlayerDataManagerGameObject;
	private PersistentPlayerDataManager persistentPlayerDataManager;
	
	public GameObject LabelScriptMoonShineCashGameObject;
	private LabelScriptMoonShineCash labelScriptMoonShineCash;
	
	public GameObject progressBar;
	/// <summary>
	/// Textures are indexed 0 to 5 in UpdatePage, one per stored amount from 25 up to 200.
	/// </summary>
	public Texture[] progressBarTextures;
	/// <summary>
	/// Deactivated once the amount reaches 200, which hides the price at the final tier.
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

		// OnEnable runs on each activation, so the page is rebuilt from the saved amount whenever
		// this screen is shown again.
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
		
		// Only the five listed amounts can be bought from; a stored 200 or any unlisted value
		// falls through, with no charge and no sound. Example: at 100 with 2500 cash, the 2000
		// check passes, leaving 500 cash and storing 150.
		switch(persistentPlayerDataManager.GetIncreaseMegaMoonshine()){
		
			case 25:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 200){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-200);
					persistentPlayerDataManager.SetIncreaseMegaMoonshine(50);
					// This must follow AddMoonShineCash so the label shows the reduced balance.
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					// This is the menu variant of the not-enough-coins state, and the balance
					// stays untouched.
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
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
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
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
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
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
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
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
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
				}
			break;
		}
		
		// The objective is tested after every click, so a state set here takes the place of the
		// not-enough-coins state set just before.
		if(objectivesManager.IsUpgradeObjectiveAchieved()){
			gameController.SetSceneState((int)GameStateDouble.Estado_Descansar);
		}
		
	}
	

	private void UpdatePage(){
		
		switch(persistentPlayerDataManager.GetIncreaseMegaMoonshine()){
		
			case 25:
				// Amount 25 sets only the texture, so the description and price come from whatever
				// the labels were given beforehand.
				progressBarUITexture.mainTexture = progressBarTextures[0];
			break;
			case 50:
				progressBarUITexture.mainTexture = progressBarTextures[1];
				// The price text matches the cost OnClick checks at the same amount: 50 shows 400,
				// and a purchase at 50 costs 400.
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
				// The final tier hides the price and leaves the price label unchanged.
				price.SetActive(false);
				progressBarUITexture.mainTexture = progressBarTextures[5];
				descriptionUILabel.text = "Mega Moonshine increased \n to 200 moonshines!";
			break;
				
		}
		
	}
}
