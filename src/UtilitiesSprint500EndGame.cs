/*
 * Sells one Sprint500 item for 1000 cash on the game-over screen and shows the owned count.
 * OnEnable caches the components and draws the count. OnClick deducts 1000, stores the count plus
 * one and refreshes both labels when the balance covers it. Otherwise it requests the game-over
 * not-enough-coins state. No maximum is applied.
 */
using UnityEngine;

public class UtilitiesSprint500EndGame : MonoBehaviour {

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
            // Read then written one higher; 999 cash fails the check above and nothing changes.
            persistentPlayerDataManager.SetSprint500(persistentPlayerDataManager.GetSprint500() + 1);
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
        utilityInformationUILabel.text = persistentPlayerDataManager.GetSprint500().ToString();
    }
}
