/*
 * Sells the magnet upgrade from the game-over screen by stepping a stored magnet level through 15,
 * 20, 25, 30, 35 and 40, at prices of 200, 400, 800, 2000 and 4000. OnEnable looks up the
 * components on the objects assigned in the Inspector and draws the page. OnClick reads the stored
 * level, then either charges the player and advances the level, or switches to a not-enough-coins
 * scene state; after that it checks the upgrade objective. UpdatePage redraws the progress bar,
 * description and price from the stored level, so PersistentPlayerDataManager holds the only state
 * and the level is never cached here.
 */
using UnityEngine;

public class PowerupsIncreaseMagnetEndGame : MonoBehaviour {

	public GameObject gameControllerObject;
	private GameController gameController;
	
	public GameObject persistentPlayerDataManagerGameObject;
	private PersistentPlayerDataManager persistentPlayerDataManager;
	
	public GameObject LabelScriptMoonShineCashGameObject;
	private LabelScriptMoonShineCash labelScriptMoonShineCash;
	
	public GameObject progressBar;
	/// <summary>
	/// UpdatePage indexes this with 0 to 5, one texture per stored level, so it needs at least six
	/// entries.
	/// </summary>
	public Texture[] progressBarTextures;
	/// <summary>
	/// Stays visible until the last level, when UpdatePage deactivates it; nothing in this class
	/// turns it back on.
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
		
		// This runs on every enable, not once, so each time the screen opens the references are
		// fetched again and the page is redrawn from the stored level.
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
		
		// The stored level picks both the cost and the next level. A value outside 15 to 35,
		// including the maxed 40, matches no case and charges nothing. Example: at level 20 with
		// 450 cash, the 400 check passes, leaving 50 cash and storing 25.
		switch(persistentPlayerDataManager.GetIncreaseMagnet()){
		
			case 15:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 200){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-200);
					persistentPlayerDataManager.SetIncreaseMagnet(20);
					// The cash label is refreshed after the deduction so it shows the new balance,
					// and UpdatePage then reads the level just stored.
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					// Nothing is deducted on this path; the game-over variant of the
					// not-enough-coins state is chosen.
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
				}
			break;
			case 20:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 400){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-400);
					persistentPlayerDataManager.SetIncreaseMagnet(25);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
				}
			break;
			case 25:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 800){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-800);
					persistentPlayerDataManager.SetIncreaseMagnet(30);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
				}
			break;
			case 30:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 2000){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-2000);
					persistentPlayerDataManager.SetIncreaseMagnet(35);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
				}
			break;
			case 35:
				if(persistentPlayerDataManager.GetMoonShineCash() >= 4000){
					coinSound.audio.Play();
					persistentPlayerDataManager.AddMoonShineCash(-4000);
					persistentPlayerDataManager.SetIncreaseMagnet(40);
					labelScriptMoonShineCash.UpdateMoonshineCash();
					UpdatePage();
				}else{
					gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
				}
			break;
		}
		
		
		// This runs after every click, whether or not anything was bought, so the state set here
		// replaces one set by a failed purchase.
		if(objectivesManager.IsUpgradeObjectiveAchieved()){
			gameController.SetSceneState((int)GameStateDouble.Estado_Descansar);
		}
		
		
		
		
		
		
		
	}
	

	private void UpdatePage(){
		
		switch(persistentPlayerDataManager.GetIncreaseMagnet()){
		
			case 15:
				// The first level only swaps the texture and leaves the description and price
				// labels with whatever text they already hold.
				progressBarUITexture.mainTexture = progressBarTextures[0];
			break;
			case 20:
				progressBarUITexture.mainTexture = progressBarTextures[1];
				// The price shown for each level equals what OnClick charges at that level: level
				// 20 shows 400, and a click at 20 costs 400.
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
			case 40:
				// At the top level the price object is hidden and no price text is written.
				price.SetActive(false);
				progressBarUITexture.mainTexture = progressBarTextures[5];
				descriptionUILabel.text = "Magnet increased to \n 35 seconds and bonus!";
			break;
				
		}
		
	}
}
