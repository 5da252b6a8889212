/*
 * Runs a shop button that upgrades the shield in five paid steps, keeping the current level in
 * PersistentPlayerDataManager. OnEnable looks up the needed components on the objects assigned in
 * the Inspector, then calls UpdatePage, so the panel shows the saved level each time it appears.
 * OnClick reads the level and charges the price of the next step if the balance covers it. It then
 * stores the new level and refreshes both the cash label and this panel. Otherwise it asks
 * GameController for the menu's not-enough-coins state. The stored levels run 15, 20, 25, 30, 35,
 * 40, matching the seconds named in the description text.
 */
using UnityEngine;

public class PowerupsIncreaseShield : MonoBehaviour
{
    public GameObject gameControllerObject;
    private GameController gameController;

    public GameObject persistentPlayerDataManagerGameObject;
    private PersistentPlayerDataManager persistentPlayerDataManager;

    public GameObject LabelScriptMoonShineCashGameObject;
    private LabelScriptMoonShineCash labelScriptMoonShineCash;

    public GameObject progressBar;
    /// <summary>
    /// Bar images indexed by step: level 15 uses element 0 and each later level the next one, up to
    /// element 5 at level 40, so at least six entries are needed.
    /// </summary>
    public Texture[] progressBarTextures;
    /// <summary>
    /// Hidden by UpdatePage at the top level, where nothing more can be bought.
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

        // Runs after all the lookups above, because UpdatePage uses the data manager and the
        // cached UI components.
        UpdatePage();
    }

    public void OnClick()
    {

        // The stored level selects both the price and the next level. A value outside 15 to 35,
        // including the final 40, matches no case, so nothing is charged or stored.
        int level = persistentPlayerDataManager.GetIncreaseShield();

        switch (level)
        {
            case 15:
                // A step is bought only if the balance covers its full price. With 250 cash at
                // level 15, 200 is taken, the level becomes 20 and UpdatePage then shows 400.
                // Prices are 200, 400, 800, 2000 and 4000, so going from 15 to 40 costs 7400 in
                // total.
                if (persistentPlayerDataManager.GetMoonShineCash() >= 200)
                {
                    coinSound.audio.Play();
                    persistentPlayerDataManager.AddMoonShineCash(-200);
                    persistentPlayerDataManager.SetIncreaseShield(20);
                    // The cash label is refreshed after the deduction so it shows the new balance,
                    // and UpdatePage runs after SetIncreaseShield so it reads the new level.
                    labelScriptMoonShineCash.UpdateMoonshineCash();
                    UpdatePage();
                    
                    
                }
                else
                {
                    // With too little cash nothing stored changes; only the scene state is
                    // switched to the menu's not-enough-coins state.
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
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
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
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
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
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
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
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
                    gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
                }
                break;
        }

        // Checked after every click, whether or not a purchase happened. When both calls run, this
        // Estado_Descansar request comes after the not-enough-coins request.
        if (objectivesManager.IsUpgradeObjectiveAchieved())
        {
            gameController.SetSceneState((int)GameStateDouble.Estado_Descansar);
        }

    }

    /// <summary>
    /// Sets the bar image, description and price text for the stored level. The price shown for a
    /// level must equal what OnClick charges at that level: 400 at level 20, 800 at 25, and so on.
    /// </summary>
    private void UpdatePage()
    {
        int level = persistentPlayerDataManager.GetIncreaseShield();
        switch (level)
        {
            // At the first level only the bar image is set; the description and price labels keep
            // whatever text they already hold.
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

            // Top level: the price object is hidden, the description states the final 40 seconds,
            // and the price label is not touched.
            case 40:
                price.SetActive(false);
                progressBarUITexture.mainTexture = progressBarTextures[5];
                descriptionUILabel.text = "Shield increased to \n 40 seconds!";
                break;

            // Any other stored value leaves the panel as it is.
            default:
                break;

        }
    }
}
