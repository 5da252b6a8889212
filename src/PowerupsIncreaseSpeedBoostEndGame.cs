/*
 * Runs the speed boost upgrade button on the game-over screen. The stored level steps from 100 up
 * to 600 in five purchases costing 200, 400, 800, 2000 and 4000 cash. OnEnable caches the needed
 * components and shows the panel for the saved level. OnClick buys the next step when the balance
 * allows and refreshes the cash label and panel; otherwise it requests the game-over
 * not-enough-coins state. Every click then checks the upgrade objective.
 */
using UnityEngine;

public class PowerupsIncreaseSpeedBoostEndGame : MonoBehaviour {

    public GameObject gameControllerObject;
    private GameController gameController;

    public GameObject persistentPlayerDataManagerGameObject;
    private PersistentPlayerDataManager persistentPlayerDataManager;

    public GameObject LabelScriptMoonShineCashGameObject;
    private LabelScriptMoonShineCash labelScriptMoonShineCash;

    public GameObject progressBar;
    /// <summary>
    /// Read at index 0 for level 100 through index 5 for level 600, so at least six textures are
    /// needed.
    /// </summary>
    public Texture[] progressBarTextures;
    /// <summary>
    /// Hidden when level 600 is reached.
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
    /// Played on a successful purchase.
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

        // Placed last because it reads the references set above.
        UpdatePage();
    }

    public void OnClick()
    {

        // Only levels 100 to 500 have a case; 600 or any other value buys nothing.
        int level = persistentPlayerDataManager.GetIncreaseSpeedBoost();

        switch (level)
        {
            case 100:
                // In this first step the sound plays after the cash and level are saved, while the
                // later steps play it first; the stored result is the same either way. Example:
                // 350 cash at level 100 leaves 150 and level 200.
                if (persistentPlayerDataManager.GetMoonShineCash() >= 200)
                {
                    persistentPlayerDataManager.AddMoonShineCash(-200);
                    persistentPlayerDataManager.SetIncreaseSpeedBoost(200);
                    coinSound.audio.Play();
                    labelScriptMoonShineCash.UpdateMoonshineCash();
                    UpdatePage();
                }
                else
                {
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
                }
                break;

            case 200:
                if (persistentPlayerDataManager.GetMoonShineCash() >= 400)
                {
                    coinSound.audio.Play();
                    persistentPlayerDataManager.AddMoonShineCash(-400);
                    persistentPlayerDataManager.SetIncreaseSpeedBoost(300);
                    // The cash label is refreshed after the deduction and the panel after the new
                    // level is saved, so both show current values.
                    labelScriptMoonShineCash.UpdateMoonshineCash();
                    UpdatePage();
                }
                else
                {
                    // Short on cash: nothing is stored, and the game-over version of the
                    // not-enough-coins state is requested.
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
                }
                break;

            case 300:
                if (persistentPlayerDataManager.GetMoonShineCash() >= 800)
                {
                    coinSound.audio.Play();
                    persistentPlayerDataManager.AddMoonShineCash(-800);
                    persistentPlayerDataManager.SetIncreaseSpeedBoost(400);
                    labelScriptMoonShineCash.UpdateMoonshineCash();
                    UpdatePage();
                }
                else
                {
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
                }
                break;

            case 400:
                if (persistentPlayerDataManager.GetMoonShineCash() >= 2000)
                {
                    coinSound.audio.Play();
                    persistentPlayerDataManager.AddMoonShineCash(-2000);
                    persistentPlayerDataManager.SetIncreaseSpeedBoost(500);
                    labelScriptMoonShineCash.UpdateMoonshineCash();
                    UpdatePage();
                }
                else
                {
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
                }
                break;

            case 500:
                if (persistentPlayerDataManager.GetMoonShineCash() >= 4000)
                {
                    coinSound.audio.Play();
                    persistentPlayerDataManager.AddMoonShineCash(-4000);
                    persistentPlayerDataManager.SetIncreaseSpeedBoost(600);
                    labelScriptMoonShineCash.UpdateMoonshineCash();
                    UpdatePage();
                }
                else
                {
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
                }
                break;
        }

        // Runs regardless of the switch outcome; when true, it issues Estado_Descansar after any
        // not-enough-coins request made above.
        if (objectivesManager.IsUpgradeObjectiveAchieved())
        {
            gameController.SetSceneState((int)GameStateDouble.Estado_Descansar);
        }

    }

    /// <summary>
    /// Sets the bar image and, below the top level, the text and price for the following step. The
    /// displayed prices must match what OnClick deducts.
    /// </summary>
    private void UpdatePage()
    {
        int level = persistentPlayerDataManager.GetIncreaseSpeedBoost();
        switch (level)
        {
            // First level: only the image is set and both labels keep their existing text.
            case 100:
                progressBarUITexture.mainTexture = progressBarTextures[0];
                break;

            case 200:
                progressBarUITexture.mainTexture = progressBarTextures[1];
                descriptionUILabel.text = "Increase Speed Boost \n" +
                                          " to 300m.";
                priceInformationLabel.text = "400";
                break;

            case 300:
                progressBarUITexture.mainTexture = progressBarTextures[2];
                descriptionUILabel.text = "Increase Speed Boost \n" +
                                          " to 400m.";
                priceInformationLabel.text = "800";
                break;

            case 400:
                progressBarUITexture.mainTexture = progressBarTextures[3];
                descriptionUILabel.text = "Increase Speed Boost \n" +
                                          " to 500m.";
                priceInformationLabel.text = "2000";
                break;

            case 500:
                progressBarUITexture.mainTexture = progressBarTextures[4];
                descriptionUILabel.text = "Increase Speed Boost \n" +
                                          " to 600m.";
                priceInformationLabel.text = "4000";
                break;

            // Top level: the price is hidden and the text reports the 600m maximum.
            case 600:
                price.SetActive(false);
                progressBarUITexture.mainTexture = progressBarTextures[5];
                descriptionUILabel.text = "Speed Boost increased \n" +
                                          " to 600m!";
                break;

            // Unknown levels leave the display unchanged.
            default:
                break;

        }
    }
}
