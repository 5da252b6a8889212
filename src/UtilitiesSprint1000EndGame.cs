/*
 * Sells one Sprint1000 item for 5000 cash on the game-over screen and shows the owned count.
 * OnEnable caches the components and draws the count. OnClick deducts 5000, increments the stored
 * count and refreshes both labels when the balance allows. Otherwise it requests the game-over
 * not-enough-coins state. Nothing caps the count.
 */
using UnityEngine;

public class UtilitiesSprint1000EndGame : MonoBehaviour {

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
            // Read then written one higher; exactly 5000 cash qualifies and leaves 0.
            persistentPlayerDataManager.SetSprint1000(persistentPlayerDataManager.GetSprint1000() + 1);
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
        utilityInformationUILabel.text = persistentPlayerDataManager.GetSprint1000().ToString();
    }
}
