/*
 * Sells one extra life per click for 500 cash and shows how many the player owns. OnEnable caches
 * the components and fills the count label. OnClick, when at least 500 is available, plays the
 * coin sound, deducts 500, stores the count plus one and refreshes both labels; otherwise it
 * requests the menu's not-enough-coins state. There is no upper limit on the count.
 */
using UnityEngine;

public class UtilitiesExtraLife : MonoBehaviour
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
            // Reads the stored count and writes it back one higher: 2 becomes 3.
            persistentPlayerDataManager.SetExtraLife(persistentPlayerDataManager.GetExtraLife() + 1);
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
        utilityInformationUILabel.text = persistentPlayerDataManager.GetExtraLife().ToString();
    }
}
