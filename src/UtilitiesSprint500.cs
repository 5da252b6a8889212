/*
 * Sells one Sprint500 item for 1000 cash and shows how many the player holds. OnEnable caches the
 * components and fills the count label. OnClick, when at least 1000 is available, plays the coin
 * sound, deducts 1000, stores the count plus one and refreshes both labels. Otherwise it requests
 * the menu's not-enough-coins state. Purchases repeat without a limit.
 */
using UnityEngine;

public class UtilitiesSprint500 : MonoBehaviour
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

        if (persistentPlayerDataManager.GetMoonShineCash() >= 1000)
        {
            coinSound.audio.Play();
            persistentPlayerDataManager.AddMoonShineCash(-1000);
            // The count is read and saved one higher; with 1500 cash the balance becomes 500.
            persistentPlayerDataManager.SetSprint500(persistentPlayerDataManager.GetSprint500() + 1);
            labelScriptMoonShineCash.UpdateMoonshineCash();
            UpdatePage();
        }
        else
        {
            gameController.SetSceneState((int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu);
        }

    }

    private void UpdatePage()
    {
        utilityInformationUILabel.text = persistentPlayerDataManager.GetSprint500().ToString();
    }
}
