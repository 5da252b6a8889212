/*
 * Tracks a run's progress toward numbered objectives and records each newly met one in persistent
 * player data. Events received through addEvent are read by per-frame checks in Update while the
 * game is running, and those checks fold them into run-wide flags; pickups reach counters through
 * the Add methods. IsObjectiveAchieved and IsUpgradeObjectiveAchieved then compare those flags,
 * the counters, the game controller's run values and lifetime totals against fixed thresholds.
 * Each new unlock is stored and marked in one of two arrays that the Return methods hand out.
 * ResetObjectivesManager has to run between runs, because every flag and counter it clears
 * otherwise carries over into the next one.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Registers itself as a receiver on the player controller in Awake, and addEvent queues what it is
/// given for the next Update to read.
/// </summary>
public class ObjectivesManager : MonoBehaviour, GameEventReceiver {

	/// <summary>
	/// Assigned from outside. Its GameController is fetched in OnEnable and supplies the scene
	/// state, score, distance and moonshine count that every check here reads.
	/// </summary>
	public GameObject gameControllerObject;
	private GameController gameController;

	/// <summary>
	/// Assigned from outside. Its component holds which objectives are already unlocked, the
	/// lifetime totals, the upgrade levels and the active characters.
	/// </summary>
	public GameObject persistentPlayerDataManagerGameObject;
	private PersistentPlayerDataManager persistentPlayerDataManager;

	/// <summary>
	/// Per-run values that feed the threshold checks. This class only zeroes bonusMeterFilled,
	/// resurrectCounter and headStartCounter, so their values arrive through the public fields; the
	/// other four are raised by the Add methods.
	/// </summary>
	public int bonusMeterFilled;
	public int shieldCounter;
	public int megaMoonshineCounter;
	public int magnetsCounter;
	public int speedBoostCounter;
	public int resurrectCounter;
	public int headStartCounter;

	/// <summary>
	/// Neither array is allocated here. Each clearing loop indexes the other array with its own
	/// array's length, so the two must be the same length. Because index 52 of upgradeAchievedList
	/// is written, both need at least 53 entries.
	/// </summary>
	public bool[] achievedList;
	public bool[] upgradeAchievedList;

	//checks for objectives 5, 16, and 17
	private bool updateTipeObjective5;
	/// <summary>
	/// Each updateTipe flag becomes true once the score passes its objective's threshold with no
	/// matching event seen this run. It turns false again if such an event arrives later while the
	/// score is still above that threshold.
	/// </summary>
	private bool updateTipeObjective16;
	private bool updateTipeObjective17;
	
	//checks for objective 19
	private bool updateTipeObjective19;
	
	//checks for objective 44
	private bool updateTipeObjective44;
	
	//checks for objectives completed in one run
	private bool powerUpTaken;
	/// <summary>
	/// mistakeMade is shared by objectives 16 and 19, and moonshineTaken by 5 and 17. Each of these
	/// three flags only goes from false to true during a run, and only ResetObjectivesManager
	/// lowers it.
	/// </summary>
	private bool mistakeMade;
	private bool moonshineTaken;
	
	//reference to listen to this game object events
	private PlayerController playerController;
	
	//game events objectives
	private List<GameEvent> events= new List<GameEvent>();
	
	
	/// <summary>
	/// Runs before OnEnable and Update. If no object carries the tag, GetComponent is called on a
	/// null result and an exception is thrown.
	/// </summary>
	void Awake()
	{
		playerController=GameObject.FindGameObjectWithTag(Tags.playerController).GetComponent<PlayerController>();
		playerController.addListener(this);
	}
	
	/// <summary>
	/// Events only queue here; nothing reads them until the next Update. That Update drains the
	/// list whether or not the game is in a running state, so events that arrive outside a run are
	/// dropped unread.
	/// </summary>
	public void addEvent(GameEvent gameEvent){
		events.Add(gameEvent);
	}
	
	/// <summary>
	/// Resolves both components each time the object is enabled. Update reads gameController
	/// without a null check, so this must run first, and Unity's Awake, OnEnable, Update order
	/// provides that.
	/// </summary>
	void OnEnable (){
		gameController = gameControllerObject.GetComponent<GameController>();
		persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();

	}

	// Update is called once per frame
	void Update () {		

		// The checks read events gathered in this frame only, since the list is cleared every
		// frame, so they run while the run's pickups and mistakes arrive.
		if(gameController.sceneState == (int)GameStateDouble.Estado_Corriendo || gameController.sceneState == (int)GameStateDouble.Estado_Corriendo_After_Pause){
			// The two checks of each pair set the same shared flag from the same events. Whichever
			// of them runs first, both see the flag already raised for this frame's events.
			checkObjective5();
			checkObjective16();
			checkObjective17();
			checkObjective19();
			checkObjective44();
		}

		//game events
		events.Clear ();

	}
	
	/// <summary>
	/// Shield, magnet and speed boost pickups count as power-ups here; mega moonshine is not among
	/// the checked types. Example: at a score of 1,200,000 with no such pickup yet, the flag is
	/// true. A magnet taken afterwards sets powerUpTaken, and the same frame's check turns the flag
	/// back to false.
	/// </summary>
	void checkObjective44(){
		foreach (GameEvent e in events){
			switch(e.getType()){
			case GameEventType.ShieldTaken:
			case GameEventType.MagnetTaken:
			case GameEventType.SpeedBoostTaken:
				powerUpTaken =true;
				break;
			}
		}
		// Below the threshold the flag keeps whatever value it had, which is false after
		// ResetObjectivesManager. The comparison is strictly greater-than, so a score of exactly
		// 1,000,000 does not qualify.
		if(gameController.scoreValue> 1000000.0f ){
			
			if(!powerUpTaken){
				updateTipeObjective44 = true;
			}
			else{
				updateTipeObjective44 = false;
			}
		}
	}
	
	/// <summary>
	/// Applies the same rule as objective 16 at a higher bar: a score above 5000 with no
	/// MistakeMade event this run. Example: a mistake at score 3000 leaves mistakeMade true, so
	/// reaching 6000 sets neither 16 nor 19.
	/// </summary>
	void checkObjective19(){
		foreach (GameEvent e in events){
			switch(e.getType()){
			case GameEventType.MistakeMade:
				mistakeMade =true;
				break;

			}
		}
		if(gameController.scoreValue> 5000.0f ){
			
			if(!mistakeMade){
				updateTipeObjective19 = true;
			}
			else{
				updateTipeObjective19 = false;
			}
		}
	}
	
	/// <summary>
	/// Applies objective 5's rule at a score above 1000. Example: a run that is clean at 800 sets
	/// objective 5 true. A moonshine caught at 900 then sets it back to false, and objective 17
	/// stays false when the score passes 1000.
	/// </summary>
	void checkObjective17(){
		foreach (GameEvent e in events){
			switch(e.getType()){
			case GameEventType.MoonshineTaken:
				moonshineTaken =true;
				break;
				
			}
		}
		if(gameController.scoreValue> 1000.0f ){
			
			if(!moonshineTaken){
				updateTipeObjective17 = true;
			}
			else{
				updateTipeObjective17 = false;
			}
		}
	}
	
	/// <summary>
	/// A score above 2500 with no MistakeMade event since the last reset.
	/// </summary>
	void checkObjective16(){
		foreach (GameEvent e in events){
			switch(e.getType()){
			case GameEventType.MistakeMade:
				mistakeMade =true;
				break;
				
			}
		}
		if(gameController.scoreValue> 2500.0f ){
			
			if(!mistakeMade){
				updateTipeObjective16 = true;
			}
			else{
				updateTipeObjective16 = false;
			}
		}
	}
	
	/// <summary>
	/// A score above 500 with no MoonshineTaken event since the last reset.
	/// </summary>
	void checkObjective5(){
		foreach (GameEvent e in events){
			switch(e.getType()){
			case GameEventType.MoonshineTaken:
				moonshineTaken =true;
				break;
				
			}
		}
		if(gameController.scoreValue> 500.0f ){
			
			if(!moonshineTaken){
				updateTipeObjective5 = true;
			}
			else{
				updateTipeObjective5 = false;
			}
		}
	}

	/// <summary>
	/// Clears only per-run state; the queued events, both arrays and the persistent unlocks are
	/// left as they are. Without this call, a mistake from the previous run would still block
	/// objectives 16 and 19.
	/// </summary>
	public void ResetObjectivesManager(){

		bonusMeterFilled = 0;
		shieldCounter = 0;
		megaMoonshineCounter = 0;
		speedBoostCounter = 0;
		magnetsCounter = 0;
		resurrectCounter = 0;
		headStartCounter = 0;

		//checks for objectives 5, 16, and 17
		updateTipeObjective5 = false;
		updateTipeObjective16 = false;
		updateTipeObjective17 = false;
		
		//checks for objective 19
		updateTipeObjective19 = false;
		
		//checks for objective 44
		updateTipeObjective44 = false;
		
		//checks for objectives completed in one run
		powerUpTaken = false;
		moonshineTaken = false;
		mistakeMade = false;
	}

	//function that checks if some objective has been accomplished
	public bool IsObjectiveAchieved(){

		//lets clean all achieved booleans first

		//reset all objectives booleans
		for(int i=0;i< achievedList.Length;i++){
			// Clearing first makes each array report only the unlocks found by this call, not
			// earlier ones.
			achievedList[i] = false;
			upgradeAchievedList[i] = false;
		}

		// Every block below follows one pattern. It skips objectives already stored, tests the
		// condition, marks index N-1 for ObjectiveN, and persists the unlock so later calls skip
		// it. The thresholds climb in tiers, so one call can unlock several: with none stored and
		// a distance of 1200, Objective1 (over 500) and Objective4 (over 1000) both unlock.
		bool newAchievementcheck = false;

		//checks all objectives
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective1)&& gameController.distance> 500.0f){
			newAchievementcheck = true;
			achievedList[0] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective1);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective2)&& gameController.moonShinesToken> 100){
			newAchievementcheck = true;
			achievedList[1] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective2);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective3)&& gameController.scoreValue > 25000.0f){
			newAchievementcheck = true;
			achievedList[2] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective3);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective4)&& gameController.distance> 1000.0f){
			newAchievementcheck = true;
			achievedList[3] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective4);
		}
		// Reads the flag left by the per-frame checks, so it reflects only frames that ran in a
		// running state before this call.
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective5) && updateTipeObjective5){
			newAchievementcheck = true;
			achievedList[4] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective5);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective6)&& gameController.moonShinesToken > 250){
			newAchievementcheck = true;
			achievedList[5] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective6);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective7)&& gameController.scoreValue > 50000.0f){
			newAchievementcheck = true;
			achievedList[6] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective7);
		}
		// At least four bonus meter fills in this run.
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective8)&& bonusMeterFilled >= 4){
			newAchievementcheck = true;
			achievedList[7] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective8);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective9)&& gameController.distance > 2500.0f){
			newAchievementcheck = true;
			achievedList[8] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective9);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective10)&& gameController.moonShinesToken > 500){
			newAchievementcheck = true;
			achievedList[9] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective10);
		}
		// One resurrect meets this objective. Objective21 further down needs two.
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective11)&& resurrectCounter >= 1){
			newAchievementcheck = true;
			achievedList[10] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective11);
		}

		// Objective12 is tested in IsUpgradeObjectiveAchieved, as are 24, 25, 28 and 53, and those
		// mark upgradeAchievedList instead.
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective13) && gameController.scoreValue > 100000.0f){
			newAchievementcheck = true;
			achievedList[12] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective13);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective14)&& gameController.moonShinesToken > 750){
			newAchievementcheck = true;
			achievedList[13] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective14);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective15) && headStartCounter >= 1){
			newAchievementcheck = true;
			achievedList[14] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective15);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective16) && updateTipeObjective16){
			newAchievementcheck = true;
			achievedList[15] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective16);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective17) && updateTipeObjective17){
			newAchievementcheck = true;
			achievedList[16] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective17);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective18) && gameController.distance > 5000.0f){
			newAchievementcheck = true;
			achievedList[17] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective18);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective19) && updateTipeObjective19){
			newAchievementcheck = true;
			achievedList[18] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective19);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective20) && gameController.scoreValue > 250000.0f){
			newAchievementcheck = true;
			achievedList[19] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective20);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective21)&& resurrectCounter >= 2){
			newAchievementcheck = true;
			achievedList[20] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective21);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective22) && gameController.moonShinesToken > 1000){
			newAchievementcheck = true;
			achievedList[21] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective22);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective23) && gameController.scoreValue > 500000.0f){
			newAchievementcheck = true;
			achievedList[22] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective23);
		}

		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective26) && gameController.scoreValue > 1000000.0f){
			newAchievementcheck = true;
			achievedList[25] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective26);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective27) && gameController.moonShinesToken > 2500){
			newAchievementcheck = true;
			achievedList[26] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective27);
		}

		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective29) && gameController.distance > 10000.0f){
			newAchievementcheck = true;
			achievedList[28] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective29);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective30) && gameController.moonShinesToken > 5000){
			newAchievementcheck = true;
			achievedList[29] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective30);
		}
		// These totals come from persistent data rather than from this run. They can unlock on any
		// call once the stored total reaches the bar, which is inclusive here.
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective31) && persistentPlayerDataManager.GetTotalGames() >= 5000 ){
			newAchievementcheck = true;
			achievedList[30] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective31);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective32) && persistentPlayerDataManager.GetTotalMoonShinesCaught() >= 500000 ){
			newAchievementcheck = true;
			achievedList[31] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective32);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective33) && persistentPlayerDataManager.GetTotalDistance() >= 1000000 ){
			newAchievementcheck = true;
			achievedList[32] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective33);
		}
		// The per-run counters are tiered at 5, 10 and 20. Example: a magnetsCounter of 12 meets
		// Objective34 and Objective39 but not Objective45.
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective34) && magnetsCounter >= 5){
			newAchievementcheck = true;
			achievedList[33] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective34);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective35) && megaMoonshineCounter >= 5){
			newAchievementcheck = true;
			achievedList[34] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective35);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective36) && shieldCounter >= 5){
			newAchievementcheck = true;
			achievedList[35] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective36);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective37) && speedBoostCounter >= 5){
			newAchievementcheck = true;
			achievedList[36] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective37);
		}

		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective38) && gameController.scoreValue > 2500000.0f){
			newAchievementcheck = true;
			achievedList[37] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective38);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective39) && magnetsCounter >= 10){
			newAchievementcheck = true;
			achievedList[38] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective39);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective40) && megaMoonshineCounter >= 10){
			newAchievementcheck = true;
			achievedList[39] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective40);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective41) && shieldCounter >= 10){
			newAchievementcheck = true;
			achievedList[40] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective41);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective42) && speedBoostCounter >= 10 ){
			newAchievementcheck = true;
			achievedList[41] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective42);
		}

		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective43) && gameController.scoreValue > 5000000.0f){
			newAchievementcheck = true;
			achievedList[42] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective43);
		}
		// Objective 44 uses the flag from checkObjective44: a score over 1,000,000 reached and
		// held without a shield, magnet or speed boost pickup.
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective44) && updateTipeObjective44){
			newAchievementcheck = true;
			achievedList[43] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective44);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective45) && magnetsCounter >= 20 ){
			newAchievementcheck = true;
			achievedList[44] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective45);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective46) && megaMoonshineCounter >= 20){
			newAchievementcheck = true;
			achievedList[45] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective46);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective47) && shieldCounter >= 20){
			newAchievementcheck = true;
			achievedList[46] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective47);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective48) && speedBoostCounter >= 20 ){
			newAchievementcheck = true;
			achievedList[47] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective48);
		}

		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective49) && gameController.scoreValue > 10000000.0f ){
			newAchievementcheck = true;
			achievedList[48] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective49);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective50) && persistentPlayerDataManager.GetTotalGames() >= 10000 ){
			newAchievementcheck = true;
			achievedList[49] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective50);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective51) && persistentPlayerDataManager.GetTotalMoonShinesCaught() >= 1000000 ){
			newAchievementcheck = true;
			achievedList[50] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective51);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective52) && persistentPlayerDataManager.GetTotalDistance() >= 10000000 ){
			newAchievementcheck = true;
			achievedList[51] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective52);
		}

		// True when at least one objective was newly stored by this call; the callers then read
		// the cleared-and-refilled achievedList.
		return newAchievementcheck;
	}

	//function that checks if some objective about upgrades has been accomplished
	public bool IsUpgradeObjectiveAchieved(){

		// The panel shows both lists, so both are cleared: it shows and pays this check's objectives only.
		for(int i=0;i< upgradeAchievedList.Length;i++){
			upgradeAchievedList[i] = false;
			achievedList[i] = false;
		}

		// Counts how many of the four characters are active, giving 0 to 4, for the tiered
		// objectives 25, 28 and 53.
		int characterCounter = 0;
		if(persistentPlayerDataManager.GetIsGirlActive()){
			characterCounter++;
		}
		if(persistentPlayerDataManager.GetIsGrannyActive()){
			characterCounter++;
		}
		if(persistentPlayerDataManager.GetIsBigFootActive()){
			characterCounter++;
		}
		if(persistentPlayerDataManager.GetIsTeenagerActive()){
			characterCounter++;
		}
		// Objective12 needs all five upgrade levels to meet their minimums at once; a single level
		// below its minimum keeps it locked.
		bool newAchievementcheck = false;

		//checks first if this achievement has been achiebed in the mean time
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective12) && persistentPlayerDataManager.GetIncreaseMagnet()>= 20 && 
		   persistentPlayerDataManager.GetIncreaseMegaMoonshine()>= 50 && persistentPlayerDataManager.GetIncreaseMoonshinesDoubleValue()>= 1 &&
		   persistentPlayerDataManager.GetIncreaseShield()>= 20 && persistentPlayerDataManager.GetIncreaseSpeedBoost()>= 200){
			newAchievementcheck = true;
			upgradeAchievedList[11] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective12);
		}

		// Unlike Objective12's minimums, this test needs each level exactly equal to its value, so
		// a level above that value fails it.
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective24) && persistentPlayerDataManager.GetIncreaseMagnet()== 40 && 
		   persistentPlayerDataManager.GetIncreaseMegaMoonshine()== 200 && persistentPlayerDataManager.GetIncreaseMoonshinesDoubleValue()== 5 &&
		   persistentPlayerDataManager.GetIncreaseShield()== 40 && persistentPlayerDataManager.GetIncreaseSpeedBoost()== 600){
			newAchievementcheck = true;
			upgradeAchievedList[23] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective24);
		}

		// The character tiers overlap. With three characters active and none stored, 25 and 28
		// unlock in the same call.
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective25) &&  characterCounter >= 2){

			newAchievementcheck = true;
			upgradeAchievedList[24] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective25);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective28) && characterCounter >= 3){
			newAchievementcheck = true;
			upgradeAchievedList[27] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective28);
		}
		if(!persistentPlayerDataManager.GetObjective(ParameterType.Objective53) && characterCounter >= 4){
			newAchievementcheck = true;
			upgradeAchievedList[52] = true;
			persistentPlayerDataManager.SetObjective(ParameterType.Objective53);
		}
		
		// True when at least one upgrade objective was newly stored. This call also left
		// achievedList all false.
		return newAchievementcheck;
	}

	/// <summary>
	/// Returns the live array, not a copy. The next IsObjectiveAchieved call clears and refills it; IsUpgradeObjectiveAchieved clears it.
	/// </summary>
	public bool[] ReturnAchievedList(){
		return achievedList;
	}

	/// <summary>
	/// Returns the same live array. IsUpgradeObjectiveAchieved clears and refills it, and
	/// IsObjectiveAchieved clears it.
	/// </summary>
	public bool[] ReturnUpgradeAchievedList(){
		return upgradeAchievedList;
	}

	/// <summary>
	/// Each Add call raises a per-run counter that is checked against the 5, 10 and 20 tiers; only
	/// ResetObjectivesManager sets it back to zero.
	/// </summary>
	public void AddShield(){
		shieldCounter ++;
	}

	public void AddMegaMoonshine(){
		megaMoonshineCounter ++;
	}

	public void AddMagnet(){
		magnetsCounter ++;
	}

	public void AddSpeedBoost(){
		speedBoostCounter ++;
	}


}
