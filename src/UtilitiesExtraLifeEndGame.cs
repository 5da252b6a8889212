/*
 * Sells one extra life for 500 cash from the game-over screen and shows the owned count. OnEnable
 * caches the components and draws the count. OnClick, when the balance covers 500, plays the coin
 * sound, deducts 500, stores the count plus one and refreshes both labels. Otherwise it requests
 * the not-enough-coins state for the game-over screen. Purchases can repeat without limit.
 */
using UnityEngine;

public class UtilitiesExtraLifeEndGame : MonoBehaviour
{

    public GameObject gameControllerObject;
    private GameController gameController;

    public GameObject persistentPlayerDataManagerGameObject;
    private PersistentPlayerDataManager persistentPlayerDataManager;

    public GameObject LabelScriptMoonShineCashGameObject;
    private LabelScriptMoonShineCash labelScriptMoonShineCash;

    public GameObject utilityInformation;
    private UILabel utilityInformationUILabel;

    public GameObject coinSound;

    public void OnEnable()
    {
        gameController = gameControllerObject.GetComponent<GameController>();
        persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
        labelScriptMoonShineCash = LabelScriptMoonShineCashGameObject.GetComponent<LabelScriptMoonShineCash>();
        utilityInformationUILabel = utilityInformation.GetComponent<UILabel>();

        UpdatePage();
    }

    public void OnClick()
    {

        if (persistentPlayerDataManager.GetMoonShineCash() >= 500)
        {
            coinSound.audio.Play();
            persistentPlayerDataManager.AddMoonShineCash(-500);
            // Increment by read then write: a stored 0 becomes 1.
            persistentPlayerDataManager.SetExtraLife(persistentPlayerDataManager.GetExtraLife() + 1);
            labelScriptMoonShineCash.UpdateMoonshineCash();
            UpdatePage();
        }
        else
        {
            gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover);
        }

    }

    private void UpdatePage()
    {
        utilityInformationUILabel.text = persistentPlayerDataManager.GetExtraLife().ToString();
    }
}
