/*
 * Runs a shop button that raises the speed boost in five paid steps, with the level stored in
 * PersistentPlayerDataManager. OnEnable resolves the components from the Inspector-assigned
 * objects and calls UpdatePage so the panel matches the saved level whenever it is enabled.
 * OnClick charges the next step's price when the balance allows, saves the higher level, then
 * refreshes the cash label and the panel. If cash is short, it requests the menu's
 * not-enough-coins state. Levels go 100, 200, 300, 400, 500, 600, the same numbers as the metres
 * in the description text.
 */
using UnityEngine;

public class PowerupsIncreaseSpeedBoost : MonoBehaviour
{
    public GameObject gameControllerObject;
    private GameController gameController;

    public GameObject persistentPlayerDataManagerGameObject;
    private PersistentPlayerDataManager persistentPlayerDataManager;

    public GameObject LabelScriptMoonShineCashGameObject;
    private LabelScriptMoonShineCash labelScriptMoonShineCash;

    public GameObject progressBar;
    /// <summary>
    /// Indexed 0 to 5 for levels 100 to 600, so six or more images are needed.
    /// </summary>
    public Texture[] progressBarTextures;
    /// <summary>
    /// Turned off when the top level 600 is displayed.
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
    /// Its audio source plays on each successful purchase.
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

        // Must follow the lookups, since UpdatePage uses the data manager and the cached labels.
        UpdatePage();
    }

    public void OnClick()
    {

        // The level decides the price and the next level. Level 600, or any value not listed,
        // matches no case and the click buys nothing.
        int level = persistentPlayerDataManager.GetIncreaseSpeedBoost();

        switch (level)
        {
            case 100:
                // Worked step: with 500 cash at level 100, 200 is deducted leaving 300, the level
                // becomes 200, and UpdatePage then shows "300m" at price 400. Reaching 600 from
                // 100 costs 200+400+800+2000+4000 = 7400.
                if (persistentPlayerDataManager.GetMoonShineCash() >= 200)
                {
                    coinSound.audio.Play();
                    persistentPlayerDataManager.AddMoonShineCash(-200);
                    persistentPlayerDataManager.SetIncreaseSpeedBoost(200);
                    // Order matters: the cash label is refreshed after AddMoonShineCash, and
                    // UpdatePage runs after SetIncreaseSpeedBoost, so both read the new values.
                    labelScriptMoonShineCash.UpdateMoonshineCash();
                    UpdatePage();
                }
                else
                {
                    // Not enough cash: nothing stored changes, and the scene moves to the menu's
                    // not-enough-coins state.
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
                }
                break;

            case 200:
                if (persistentPlayerDataManager.GetMoonShineCash() >= 400)
                {
                    coinSound.audio.Play();
                    persistentPlayerDataManager.AddMoonShineCash(-400);
                    persistentPlayerDataManager.SetIncreaseSpeedBoost(300);
                    labelScriptMoonShineCash.UpdateMoonshineCash();
                    UpdatePage();
                }
                else
                {
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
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
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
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
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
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
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
                }
                break;
        }

        // Evaluated after every click, whatever the switch did; when it is true, Estado_Descansar
        // is the last scene-state request made.
        if (objectivesManager.IsUpgradeObjectiveAchieved())
        {
            gameController.SetSceneState((int)GameStateDouble.Estado_Descansar);
        }
    }

    /// <summary>
    /// Shows the bar image for the stored level and, for levels below 600, the description and
    /// price of the following step. Each price shown must equal the amount OnClick charges at that
    /// level.
    /// </summary>
    private void UpdatePage()
    {
        int level = persistentPlayerDataManager.GetIncreaseSpeedBoost();
        switch (level)
        {
            // At the first level only the image is set; the labels keep their current text.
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

            // Maximum level: the price object is hidden and the description reports the 600m cap;
            // the price label is not rewritten.
            case 600:
                price.SetActive(false);
                progressBarUITexture.mainTexture = progressBarTextures[5];
                descriptionUILabel.text = "Speed Boost increased \n" +
                                          " to 600m!";
                break;

            // Any other value leaves the panel untouched.
            default:
                break;

        }
    }
}
