/*
 * Sells the moonshine-value upgrade from the menu as a stored level from 0 to 5, with prices of
 * 200, 400, 800, 2000 and 5000 for levels 0 to 4. OnEnable fetches the components from the
 * Inspector-assigned objects and draws the page for the saved level. OnClick charges and
 * increments the level when the balance allows, or switches to the menu's not-enough-coins state,
 * and then checks the upgrade objective. UpdatePage shows the texture, description and next price
 * for whatever level PersistentPlayerDataManager holds, so the class keeps no level of its own.
 */
using UnityEngine;

public class PowerupsIncreaseMoonhinesValue : MonoBehaviour {

	public GameObject gameControllerObject;
	private GameController gameController;
	
	public GameObject persistentPlayerDataManagerGameObject;
	private PersistentPlayerDataManager persistentPlayerDataManager;
	
	public GameObject LabelScriptMoonShineCashGameObject;
	private LabelScriptMoonShineCash labelScriptMoonShineCash;
	
	public GameObject progressBar;
	/// <summary>
	/// Indexed directly by level in UpdatePage, 0 to 5, so six textures are needed.
	/// </summary>
	public Texture[] progressBarTextures;
	/// <summary>
	/// UpdatePage hides this at level 5, the last level, and it stays hidden for the rest of this
	/// object's life here.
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
		
		// Each activation repeats these lookups and redraws, so the page reflects the saved level
		// every time the screen opens.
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
		
		// Levels 0 to 4 each have a cost; level 5 or any unlisted value skips the switch without a
		// charge. Example: at level 4 with 6000 cash, the 5000 check passes, leaving 1000 cash and
		// storing level 5.
		switch(persistentPlayerDataManager.GetIncreaseMoonshinesDoubleValue()){
		
			case 0:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 200){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-200);
					persistentPlayerDataManager.SetIncreaseMoonshinesDoubleValue(1);
					// Called after the deduction so the cash display shows the new balance, and
					// UpdatePage then reads the incremented level.
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					// Short on cash leads to scene state 18 with no charge.
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
				}
			break;
			case 1:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 400){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-400);
					persistentPlayerDataManager.SetIncreaseMoonshinesDoubleValue(2);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
				}
			break;
			case 2:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 800){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-800);
					persistentPlayerDataManager.SetIncreaseMoonshinesDoubleValue(3);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
				}
			break;
			case 3:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 2000){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-2000);
					persistentPlayerDataManager.SetIncreaseMoonshinesDoubleValue(4);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
				}
			break;
			case 4:
				// The top tier costs 5000, unlike the 4000 top tier in the other upgrade pages.
				if(persistentPlayerDataManager.GetMoonShineCash() >= 5000){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-5000);
					persistentPlayerDataManager.SetIncreaseMoonshinesDoubleValue(5);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
				}
			break;
		}
		
		
		// Checked after every click, purchase or not, so state 20 can override the state 18 set
		// above.
		if(objectivesManager.IsUpgradeObjectiveAchieved()){
			gameController.SetSceneState((int)GameStateDouble.Estado_Descansar);
		}
		
		
		
		
		
		
		
	}
	

	private void UpdatePage(){
		
		switch(persistentPlayerDataManager.GetIncreaseMoonshinesDoubleValue()){
		
			case 0:
				// Level 0 assigns only the texture, keeping whatever description and price text
				// the labels already have.
				progressBarUITexture.mainTexture = progressBarTextures[0];
			break;
			case 1:
				progressBarUITexture.mainTexture = progressBarTextures[1];
				// Every level from 1 to 4 shows the cost that OnClick charges at that level: level
				// 1 shows 400, matching the 400 check.
				descriptionUILabel.text = "Triple Value moonshines \n after 3,000m.";
				priceInformationLabel.text = "400";
			break;
			case 2:
				progressBarUITexture.mainTexture = progressBarTextures[2];
				descriptionUILabel.text = "Double Value moonshines \n after 1,000m.";
				priceInformationLabel.text = "800";
			break;
			case 3:
				progressBarUITexture.mainTexture = progressBarTextures[3];
				descriptionUILabel.text = "Triple Value moonshines \n after 2,500m.";
				priceInformationLabel.text = "2000";
			break;
			case 4:
				progressBarUITexture.mainTexture = progressBarTextures[4];
				descriptionUILabel.text = "Double and Triple Value \n moonshines after 1,000m.";
				priceInformationLabel.text = "5000";
			break;
			case 5:
				// Level 5 hides the price object and sets only the description.
				price.SetActive(false);
				progressBarUITexture.mainTexture = progressBarTextures[5];
				descriptionUILabel.text = "Double and Triple Value \n moonshines after 1,000m!";
			break;
				
		}
		
	}
}
