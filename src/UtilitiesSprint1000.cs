/*
 * Sells one Sprint1000 item for 5000 cash and shows how many the player owns. OnEnable caches the
 * components and fills the count label. OnClick, when at least 5000 is available, plays the coin
 * sound, deducts 5000, stores the count plus one and refreshes both labels. Otherwise it requests
 * the menu's not-enough-coins state. Repeated purchases are allowed.
 */
using UnityEngine;

public class UtilitiesSprint1000 : MonoBehaviour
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

        if (persistentPlayerDataManager.GetMoonShineCash() >= 5000)
        {
            coinSound.audio.Play();
            persistentPlayerDataManager.AddMoonShineCash(-5000);
            // The count is read and stored one higher; with 5200 cash the balance drops to 200.
            persistentPlayerDataManager.SetSprint1000(persistentPlayerDataManager.GetSprint1000() + 1);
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
        utilityInformationUILabel.text = persistentPlayerDataManager.GetSprint1000().ToString();
    }
}
