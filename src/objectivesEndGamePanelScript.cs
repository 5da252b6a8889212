/*
 * Shows which objectives were achieved at the end of a run and grants one multiplier for each,
 * with a timed number animation. When enabled, it reads the achieved and upgrade-achieved flags
 * from ObjectivesManager, shows and stacks the matching entries, and schedules the grants and
 * popups with Invoke. The child next button queues events through addEvent, and Update handles
 * them each frame. A next-button click cancels the popups still to come, destroys those already
 * shown and sets the scene state from gameController.backSceneState.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Desc: This class deals with Objectives completed at the end of a run
/// </summary>
public class ObjectivesEndGamePanelScript : MonoBehaviour, GameEventReceiver {
    public GameObject objectivesManagerGameObject;
    private ObjectivesManager objectivesManager;

    /// <summary>
    /// Indexed in parallel with both achieved arrays, so it must be at least as long as either.
    /// </summary>
    public GameObject[] objectivesList;
    private bool[] achievedList;
    private bool[] upgradeAchievedList;
    public GameObject persistentPlayerDataManagerGameObject;
    private PersistentPlayerDataManager persistentPlayerDataManager;

    public GameObject labelScriptMultiplierGameObject;
    private LabelScriptMultiplier labelScriptMultiplier;

    public GameObject addMultiplierNumberGameObject;
    /// <summary>
    /// True from OnEnable until one second after the last scheduled grant, and only when at least
    /// one objective was achieved.
    /// </summary>
    public bool animationEnabled = false;

    public List<GameEvent> events = new List<GameEvent>();

    private GameController gameController;

    /// <summary>
    /// Keeps every spawned popup so a next-button click can destroy them.
    /// </summary>
    private List<GameObject> addAnimations = new List<GameObject>();

    void Awake() {
        gameController = GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent<GameController>();
    }

    void OnEnable() {
        onClickAchievedObjectiveButton nextButton = gameObject.GetComponentInChildren<onClickAchievedObjectiveButton>();
        nextButton.addListener(this);

        objectivesManager = objectivesManagerGameObject.GetComponent<ObjectivesManager>();
        persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
        labelScriptMultiplier = labelScriptMultiplierGameObject.GetComponent<LabelScriptMultiplier>();

        achievedList = objectivesManager.ReturnAchievedList();
        upgradeAchievedList = objectivesManager.ReturnUpgradeAchievedList();

        // Entries stack downward 0.25 apart: the first at 0, the second at -0.25, the third at
        // -0.5.
        float objectivePos = 0;
        int achievedCount = 0;

        //Clear List
        for (int i = 0; i < achievedList.Length; i++) {
            objectivesList[i].SetActive(false);
        }

        //Ready the List
        for (int i = 0; i < achievedList.Length; i++) {
            if (achievedList[i] == true) {
                objectivesList[i].SetActive(true);
                AchievedObjectiveScript aos = objectivesList[i].GetComponent<AchievedObjectiveScript>();
                aos.SetPosition(objectivePos);
                objectivePos -= .25f;
                achievedCount++;
            }
        }
        // Upgrade entries continue the same offset and count after the run entries, using the same
        // indices into objectivesList.
        for (int i=0; i<upgradeAchievedList.Length; i++) {
            if (upgradeAchievedList[i] == true) {
                objectivesList[i].SetActive(true);
                AchievedObjectiveScript aos = objectivesList[i].GetComponent<AchievedObjectiveScript>();
                aos.SetPosition(objectivePos);
                objectivePos -= .25f;
                achievedCount++;
            }
        }

        // With three achieved objectives, grants fire at 2, 3 and 4 seconds and popups at 1.5, 2.5
        // and 3.5, so each popup comes half a second before its grant; timeCount ends at 5.
        float timeCount = 2;

        for (int i = 0; i < achievedCount; i++) {
            Invoke("AddMultiplier", timeCount);
            float numTime = timeCount - .5f;
            Invoke("ShowNumber", numTime);
            timeCount++;
        }

        if (achievedCount > 0) {
            // Scheduled at the final timeCount, one second after the last grant.
            Invoke("disableAnimationEnabledFlag", timeCount);
            animationEnabled = true;
        }
    }

    void disableAnimationEnabledFlag() {
        animationEnabled = false;
    }

    void AddMultiplier() {
        persistentPlayerDataManager.AddNMultipliers(1);
        labelScriptMultiplier.UpdateText();
    }

    void ShowNumber() {
        // Each popup appears at the fixed world position (0.5, 0, 0).
        addAnimations.Add((GameObject)Instantiate(addMultiplierNumberGameObject, new Vector3(.5f, 0, 0), Quaternion.identity));
    }

    void Update() {
        foreach (GameEvent gameEvent in this.events) {
            if (gameEvent.getType() == GameEventType.ObjectivesNextButtonClicked) {
                // Only the numbers still to come are cancelled: the grants still pending go on
                // after the panel closes, since their objectives are already saved as achieved.
                CancelInvoke("ShowNumber");
                foreach (GameObject go in addAnimations) {
                    Destroy(go);
                }
                addAnimations.Clear();

                // Return to the screen the objectives came from: a finished run (through the ad)
                // goes on to the end-of-run screen, an upgrade screen back to itself.
                switch ((GameStateDouble)gameController.backSceneState) {
                    case GameStateDouble.Estado_Show_Add_From_Main_Menu:
                    case GameStateDouble.Estado_Back_To_Main_Menu:
                        gameController.SetSceneState((int)GameStateDouble.Estado_FinCorrida);
                        break;
                    case GameStateDouble.Estado_Upgrades:
                        gameController.SetSceneState((int)GameStateDouble.Estado_Upgrades);
                        break;
                    case GameStateDouble.Estado_Comprar_Upgrades:
                        gameController.SetSceneState((int)GameStateDouble.Estado_Comprar_Upgrades);
                        break;
                }
            }
        }
        // Clearing after the loop means each event is handled once, and events of other types are
        // dropped.
        events.Clear();
    }

    /// <summary>
    /// Called by the next button once OnEnable has registered this panel as its listener.
    /// </summary>
    public void addEvent(GameEvent gameEvent) {
        this.events.Add(gameEvent);
    }
}
