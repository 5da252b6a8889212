/*
 * Runs the shield upgrade button on the game-over screen. It steps the stored level 15, 20, 25,
 * 30, 35, 40 for 200, 400, 800, 2000 and 4000 cash. OnEnable caches the components from the
 * Inspector-assigned objects and draws the panel for the saved level. OnClick charges and stores
 * the next step, then refreshes the cash label and the panel; if the balance is short, it requests
 * the not-enough-coins state for the game-over screen. After every click it also checks the
 * upgrade objective.
 */
using UnityEngine;

public class PowerupsIncreaseShieldEndGame : MonoBehaviour {

    public GameObject gameControllerObject;
    private GameController gameController;

    public GameObject persistentPlayerDataManagerGameObject;
    private PersistentPlayerDataManager persistentPlayerDataManager;

    public GameObject LabelScriptMoonShineCashGameObject;
    private LabelScriptMoonShineCash labelScriptMoonShineCash;

    public GameObject progressBar;
    /// <summary>
    /// One image per level, read by index 0 through 5 for levels 15 through 40, so the array needs
    /// at least six elements.
    /// </summary>
    public Texture[] progressBarTextures;
    /// <summary>
    /// Deactivated once level 40 is shown.
    /// </summary>
    public GameObject price;
    public GameObject description;
    public GameObject priceInformation;
    private UITexture progressBarUITexture;
    private UILabel descriptionUILabel;
    private UILabel priceInformationLabel;

    public GameObject objectivesManagerGameObject;
    private ObjectivesManager objectivesManager;

    /// <summary>
    /// Played only when a purchase goes through.
    /// </summary>
    public GameObject coinSound;

    public void OnEnable()
    {
        objectivesManager = objectivesManagerGameObject.GetComponent<ObjectivesManager>();
        gameController = gameControllerObject.GetComponent<GameController>();
        persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
        labelScriptMoonShineCash = LabelScriptMoonShineCashGameObject.GetComponent<LabelScriptMoonShineCash>();

        progressBarUITexture = progressBar.GetComponent<UITexture>();
        descriptionUILabel = description.GetComponent<UILabel>();
        priceInformationLabel = priceInformation.GetComponent<UILabel>();

        // UpdatePage relies on every reference set above, so it must come last.
        UpdatePage();
    }

    public void OnClick()
    {

        // Only 15, 20, 25, 30 and 35 have a case. At 40, or at any value not listed, the click
        // changes nothing stored and falls through to the objective check.
        int level = persistentPlayerDataManager.GetIncreaseShield();

        switch (level)
        {
            case 15:
                    // Example: at level 30 with 1999 cash, 1999 >= 2000 fails, so the else branch
                    // runs and the level stays 30; with exactly 2000 the purchase goes through and
                    // leaves 0.
                    if (persistentPlayerDataManager.GetMoonShineCash() >= 200)
                    {
                        coinSound.audio.Play();
                        persistentPlayerDataManager.AddMoonShineCash(-200);
                        persistentPlayerDataManager.SetIncreaseShield(20);
                        // Called after the deduction so the label reads the reduced balance;
                        // UpdatePage follows SetIncreaseShield so it shows the following step's
                        // price.
                        labelScriptMoonShineCash.UpdateMoonshineCash();
                        UpdatePage();
                       
                    }
                    else
                    {
                        // A failed purchase leaves cash and level untouched and asks for the
                        // game-over variant of the not-enough-coins state.
                        gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
                    }
                    break;

            case 20:
                    if (persistentPlayerDataManager.GetMoonShineCash() >= 400)
                    {
                        coinSound.audio.Play();
                        persistentPlayerDataManager.AddMoonShineCash(-400);
                        persistentPlayerDataManager.SetIncreaseShield(25);
                        labelScriptMoonShineCash.UpdateMoonshineCash();
                        UpdatePage();
                        
                    }
                    else
                    {
                        gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
                    }
                    break;

            case 25:
                    if (persistentPlayerDataManager.GetMoonShineCash() >= 800)
                    {
                        coinSound.audio.Play();
                        persistentPlayerDataManager.AddMoonShineCash(-800);
                        persistentPlayerDataManager.SetIncreaseShield(30);
                        labelScriptMoonShineCash.UpdateMoonshineCash();
                        UpdatePage();
                        
                    }
                    else
                    {
                        gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
                    }
                    break;

            case 30:
                    if (persistentPlayerDataManager.GetMoonShineCash() >= 2000)
                    {
                        coinSound.audio.Play();
                        persistentPlayerDataManager.AddMoonShineCash(-2000);
                        persistentPlayerDataManager.SetIncreaseShield(35);
                        labelScriptMoonShineCash.UpdateMoonshineCash();
                        UpdatePage();
                        
                    }
                    else
                    {
                        gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
                    }
                    break;

            case 35:
                    if (persistentPlayerDataManager.GetMoonShineCash() >= 4000)
                    {
                        coinSound.audio.Play();
                        persistentPlayerDataManager.AddMoonShineCash(-4000);
                        persistentPlayerDataManager.SetIncreaseShield(40);
                        labelScriptMoonShineCash.UpdateMoonshineCash();
                        UpdatePage();
                        
                    }
                    else
                    {
                        gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
                    }
                    break;
        }

        // Runs on every click, even after a failed purchase. When it is true, Estado_Descansar is
        // requested after any not-enough-coins request made in the switch.
        if (objectivesManager.IsUpgradeObjectiveAchieved())
        {
            gameController.SetSceneState((int)GameStateDouble.Estado_Descansar);
        }
    }

    /// <summary>
    /// Maps the stored level to its bar image and, where a further step exists, the description and
    /// the price of that step. These prices must stay in step with the amounts charged in OnClick.
    /// </summary>
    private void UpdatePage()
    {
        int level = persistentPlayerDataManager.GetIncreaseShield();
        switch (level)
        {
            // Only the image changes at the starting level; both labels keep their existing text.
            case 15:
                progressBarUITexture.mainTexture = progressBarTextures[0];
                break;

            case 20:
                progressBarUITexture.mainTexture = progressBarTextures[1];
                descriptionUILabel.text = "Increase duration of \n Shield to 25 seconds.";
                priceInformationLabel.text = "400";
                break;

            case 25:
                progressBarUITexture.mainTexture = progressBarTextures[2];
                descriptionUILabel.text = "Increase duration of \n Shield to 30 seconds.";
                priceInformationLabel.text = "800";
                break;

            case 30:
                progressBarUITexture.mainTexture = progressBarTextures[3];
                descriptionUILabel.text = "Increase duration of \n Shield to 35 seconds.";
                priceInformationLabel.text = "2000";
                break;

            case 35:
                progressBarUITexture.mainTexture = progressBarTextures[4];
                descriptionUILabel.text = "Increase duration of \n Shield to 40 seconds.";
                priceInformationLabel.text = "4000";
                break;

            // Final level: the price object is hidden and the description states the 40-second
            // maximum.
            case 40:
                price.SetActive(false);
                progressBarUITexture.mainTexture = progressBarTextures[5];
                descriptionUILabel.text = "Shield increased to \n 40 seconds!";
                break;

            // Unlisted levels leave the panel unchanged.
            default:
                break;

        }
    }
}
