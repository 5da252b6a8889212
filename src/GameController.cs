/*
 * Drives a one-scene endless runner through an integer state machine: SetSceneState is the single
 * entry for every screen change, hiding menus, starting or freezing the run, crediting coins and
 * recording the previous state in backSceneState. Update advances speed, score, distance and
 * milestone banners frame by frame while running, polls queued ad and remove-ads events in the two
 * ad states, and maps Escape to a transition for the current screen. Timed steps (cinematic to
 * run, countdown to resume, extra-life resume) are chained with Invoke, and power-up timers tick
 * once per second through a repeating UpdateTimers that pauses and run ends cancel.
 */
using System.Collections.Generic;
using ChartboostSDK;
using UnityEngine;

/// <summary>
/// States travel as plain ints, so each member's number, not its place in the list, is what
/// SetSceneState, Update and backSceneState compare; the numbers are not declared in order, and
/// changing one changes which screen that int opens.
/// </summary>
enum GameStateDouble
{
	Estado_MainScreen = 0,
	Estado_Cinematica = 1,
	Estado_Corriendo = 2,
	Estado_Pause = 4,
	Estado_Objetivos = 5,
	Estado_Estadisticas = 6,
	Estado_Upgrades = 7,
	Estado_MasCoins = 8,
	Estado_Opciones = 9,
	Estado_FinCorrida = 3,
	Estado_Corriendo_After_Pause = 10,
	Estado_Comprar_Mas_Coins = 12,
	Estado_Comprar_Upgrades = 15,
	Estado_Menu_Sure_Restart = 13,
	Estado_Menu_Sure_Menu = 14,
	Estado_Countdown_After_Pause = 16,
	Estado_More_Coins_From_Gameover = 17,
	Estado_Not_Enough_Coins_From_Gameover = 19,
	Estado_Not_Enough_Coins_From_Menu = 18,
	Estado_Descansar = 20,
	Estado_Continue_With_Extra_Life = 21,
	Estado_Show_Add_From_Main_Menu = 22,
	Estado_Back_To_Main_Menu = 23
}

/// <summary>
/// Implements GameEventReceiver through addEvent: events are only queued here and acted on later by
/// Update while in one of the two ad states.
/// </summary>
public class GameController : MonoBehaviour, GameEventReceiver {
	
	//States
	public int sceneState;
	/// <summary>
	/// Holds the state left by the last transition; most cases of SetSceneState copy sceneState
	/// into it before overwriting, and the Escape default returns to it, so it remembers only one
	/// step back.
	/// </summary>
	public int backSceneState;
		
	/// <summary>
	/// Fractional so the per-frame 0.4 × multiplier increments accumulate; it is truncated to int
	/// only for the label and the saved high score.
	/// </summary>
	public float scoreValue;
	public int multiplier;
	/// <summary>
	/// Grows each running frame by 0.016 × |sceneVelocity|, is compared with
	/// distancePanelNextTarget and is saved, truncated, when the run ends.
	/// </summary>
	public float distance;	
	/// <summary>
	/// Coins picked up in the current run; reset to 0 when the cinematic starts and added to the
	/// saved cash on entering FinCorrida from the states listed there.
	/// </summary>
	public int moonShinesToken;
	/// <summary>
	/// Loaded from saved data when the cinematic starts; a value of 0 disables the in-run
	/// high-score banner.
	/// </summary>
	public int highestScore;
	private bool isHighScoreSurpassedInThisgame;
	
	/// <summary>
	/// 0 on menus, set to sceneStartVelocity (16) when a run starts and raised by 0.0006 every
	/// running frame.
	/// </summary>
	public float sceneVelocity;
	/// <summary>
	/// Speed captured by FreezeSceneVelocity and restored by UnFreezeSceneVelocity.
	/// </summary>
	private float savedSceneVelocity;
	private float sceneStartVelocity;

	//Characters
	private int defCharacter;
	/// <summary>
	/// Indexed by the saved default character number; ReloadCharacterWithDelayMainScreen activates
	/// that element and makes it the player, so the saved index must lie within the array.
	/// </summary>
	public GameObject[] characterArray;
	
	//Player Controller	
	public GameObject playerControllerGameObject;
	private PlayerController playerController;
	/// <summary>
	/// The active character, null until the first ReloadCharacterWithDelayMainScreen runs 0.02 s
	/// after Awake; playerAnimations is read from it, so both change together.
	/// </summary>
	private GameObject player;
	private Animations playerAnimations;
	
	//PlayerFatherController
	public GameObject playerFather;
	private PlayerFatherController playerFatherController;
	
	//PlayerX Axix
	public GameObject playerXAxisControllerGameObject;
	private PlayerXAxisControllerScript playerXAxisControllerScript;
	
	//Agent Controller
	public GameObject agentControllerGameObject;
	private AgentController agentController;
	
	//Menus
	public GameObject mainMenu;
	public GameObject endGameMenu;
	public GameObject pauseMenu;
	public GameObject objectiveMenu;
	public GameObject statsMenu;
	public GameObject upgradeMenu;
	public GameObject upgradeEndGameMenu;
	public GameObject moreCoinsMenu;
	public GameObject moreCoinsEndGameMenu;
	public GameObject optionsMenu;
	public GameObject restartSureMenu;
	public GameObject menuSureMenu;	
	public GameObject blackScreen;
	public GameObject notEnoughMoonshines;
	public GameObject notEnoughMoonshinesEndGame;
	public GameObject objectivesEndGameMenu;
	/// <summary>
	/// Not turned off by HideAllMenus; the remove-ads handlers hide it themselves after choosing
	/// the next state.
	/// </summary>
	public GameObject menuRemoveAds;
	
	//Countdown
	public GameObject countDown;

	//HighScorePanel
	public GameObject highScorePanel;
	
	//MoonshineBar
	public GameObject moonShineBarControllerGameObject;	
	private MoonshineBarController moonShineBarController;
	
	//MoonshineJarController
	public GameObject moonshinejarControllerGameObject;	
	private MoonshineJarController moonshineJarController;	
	
	//Distance Panel
	public GameObject distancePanel;
	public UILabel distancePanelLbl;
	/// <summary>
	/// Next distance, in steps of 250, at which the distance banner appears; reset to 250 in Awake
	/// and at each run start.
	/// </summary>
	private int distancePanelNextTarget;
	
	//Timers
	private int mistakeModeTimer;
	/// <summary>
	/// These timers hold whole seconds left; UpdateTimers lowers them once per second and, at 0,
	/// ends the matching effect on every tick.
	/// </summary>
	private int magnetSphereTimer;
	private int shieldTimer;
	private int extralifeTimer;
	
	//Panels
	public GameObject scorePanel;
	public GameObject moonShineBar;
	public GameObject pauseButton;
	public GameObject scoreLabel;
	public UILabel scoreLbl;
	public GameObject moonShinesTokenLabel;
	public UILabel moonShinesTokenLbl;
	
	//Sounds
	public GameObject buttonSound;
	public GameObject mainMenuSound;
	public GameObject runningModeSound;
	public GameObject heySound;
	public GameObject highScoreSound;
	public GameObject highScoreGirlSound;
	public GameObject highScoreBigfootSound;
	public GameObject camera;
	
	//Persistent player data manager
	public GameObject persistentPlayerDataManagerGameObject;
	private PersistentPlayerDataManager persistentPlayerDataManager;
	
	//Segments generator
	public GameObject segmentsGeneratorGameObject;
	private SegmentsGenerator segmentsGenerator;
	
	//ObjectivesManager
	public GameObject objectivesManagerGameObject;
	private ObjectivesManager objectivesManager;
	
	//Tutorial
	public GameObject tutorialGameObject;
	private Tutorial tutorial;
	
	//ItemsGenerator
	public GameObject itemsGeneratorGameObject;
	private ItemsGeneratorScript itemsGenerator;
	
	//Extra life texture
	public UITexture extraLifeTexture;
	public Texture extraLifeEnabledTexture;
	public Texture extraLifeDisabledTexture;
	
	//Sprint 500 texture
	public UITexture sprint500Texture;
	/// <summary>
	/// Loaded from Resources in Awake; the as-cast gives null if the asset is missing or is not a
	/// texture.
	/// </summary>
	private Texture sprint500DisabledTexture;
	
	//Sprint 1000 texture
	public UITexture sprint1000Texture;
	private Texture sprint1000DisabledTexture;
	
	//Other scripts
	private SegmentDetectorScript segmentDetector;
	private FatherCameraMovement fatherCamera;
	
	//Game timer
	private float gameTimer;
	
	//Events list
	private List<GameEvent> events = new List<GameEvent>();
	
	//Audio
	public AudioSource[] musics;
	/// <summary>
	/// Volumes for musics and sounds are set once in Awake from the saved levels.
	/// </summary>
	public AudioSource[] sounds;
	
	//Camera transform
	private Transform mainCameraTransform;
	
	//PlayerXAxis Controller
	private PlayerXAxisControllerScript playerXAxisController;
	
	// Use this for initialization
	void Awake () {
		
		//Get script instances
		playerXAxisController = GameObject.FindGameObjectWithTag(Tags.playerXAxisController).GetComponent<PlayerXAxisControllerScript>();
		mainCameraTransform = GameObject.FindGameObjectWithTag(Tags.mainCamera).transform;
		segmentDetector = GameObject.FindGameObjectWithTag(Tags.segmentDetector).GetComponent<SegmentDetectorScript>();
		fatherCamera = GameObject.FindGameObjectWithTag(Tags.fatherCamera).GetComponent<FatherCameraMovement>();
		agentController = agentControllerGameObject.GetComponent<AgentController>();
		tutorial = tutorialGameObject.GetComponent<Tutorial>();	
		itemsGenerator = itemsGeneratorGameObject.GetComponent<ItemsGeneratorScript>();
				
		//Disable sleep
		Screen.sleepTimeout = SleepTimeout.NeverSleep;			
		
		
		//Get data from persistent manager
		persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		segmentsGenerator = segmentsGeneratorGameObject.GetComponent<SegmentsGenerator>();
		// LoadData must run before the saved volumes, multiplier and other persistent reads below.
		persistentPlayerDataManager.LoadData();
		
		foreach(AudioSource audio in musics)
			audio.volume = persistentPlayerDataManager.GetMusicLevel();
		foreach(AudioSource audio in sounds)
			audio.volume = persistentPlayerDataManager.GetSoundLevel();
	
		multiplier = persistentPlayerDataManager.GetMultiplier ();
		
		// Menu music starts here and keeps playing until the cinematic stops it.
		mainMenuSound.audio.Play();
		
		Invoke("invokeMakeDefaultScene",0.02f);

		// Ad callbacks only queue events; handleShowAd acts on them while the state is
		// Show_Add_From_Main_Menu, and they stay in the list until a handler clears it.
		Chartboost.didCloseInterstitial += location => addEvent(new GameEvent(GameEventType.DidCloseInterstitialEvent));
		Chartboost.didClickInterstitial += location => addEvent(new GameEvent(GameEventType.DidClickInterstitial));
		Chartboost.didFailToLoadInterstitial += location => addEvent(new GameEvent(GameEventType.DidFailToLoadInterstitial));
				
		// playerController must be assigned before SetSceneState below, whose MainScreen case
		// always calls it.
		playerFatherController = playerFather.GetComponent<PlayerFatherController>();
		playerController = playerControllerGameObject.GetComponent<PlayerController>();
		playerXAxisControllerScript = playerXAxisControllerGameObject.GetComponent<PlayerXAxisControllerScript>();
		
		// sceneState is still 0 here, so backSceneState becomes 0, the map-cleanup branch is
		// skipped and, with player still null, only the delayed character load runs; the button
		// sound also plays, as for any state other than Corriendo.
		SetSceneState((int)GameStateDouble.Estado_MainScreen);
		scoreLbl = scoreLabel.GetComponent<UILabel>();
		moonShinesTokenLbl = moonShinesTokenLabel.GetComponent<UILabel>();
	
		distancePanelLbl = distancePanel.GetComponent<UILabel>();		
		distancePanelNextTarget = 250;	
		
		sceneStartVelocity = 16;
		
		moonShineBarController = moonShineBarControllerGameObject.GetComponent<MoonshineBarController>();
		
		moonshineJarController = moonshinejarControllerGameObject.GetComponent<MoonshineJarController>();
		
		agentController = agentControllerGameObject.GetComponent<AgentController>();
		
		objectivesManager = objectivesManagerGameObject.GetComponent<ObjectivesManager>();
		
		sprint500DisabledTexture = Resources.Load("sprint500_inactive") as Texture;
		sprint1000DisabledTexture = Resources.Load("sprint1000_inactive") as Texture;
		
		AppiraterAndroid.init();
	}

	/// <summary>
	/// Each case records where it came from, hides every menu through HideAllMenus and shows its
	/// own screen; the two not-enough-coins cases instead relabel sceneState as the screen they
	/// cover and leave backSceneState untouched, and the two ad cases show no menu of their own.
	/// </summary>
	public void SetSceneState(int state)
	{				
		//Button sound is not played when entering Corriendo
		if(state != (int)GameStateDouble.Estado_Corriendo)		
			buttonSound.audio.Play();
		
		switch(state)
		{
		case (int)GameStateDouble.Estado_MainScreen:
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_MainScreen;
			// Only leaving a run, through the go-to-menu confirmation or the end screen, rebuilds
			// the map and resets the camera animation and player position.
			if(backSceneState == (int)GameStateDouble.Estado_Menu_Sure_Menu || backSceneState == (int)GameStateDouble.Estado_FinCorrida)
			{
				//Clean map and generate only initial sections			
				segmentsGenerator.DisableAllTheElementsInTheScene();					
				segmentsGenerator.MakeDefaultScene();
				
                //Camera position at main menu
				camera.animation.Play("Camera_Main_Menu");
				
				//Player position at main menu
				playerFatherController.ResetPositionAndRotationAndParameters();					
				playerXAxisControllerScript.ResetXAxisController();					
			}
						
			//Remove current player and set as first injail son
			if(player)
			{
				// The old character is parked under the charactersHome object at its origin and
				// deactivated; the delayed reload then picks whichever character is saved as
				// default.
				GameObject charactersJail = GameObject.FindGameObjectWithTag(Tags.charactersHome);
				player.transform.parent = charactersJail.transform;
				player.transform.localPosition = Vector3.zero;				
				player.SetActive(false);				
			}
			
			//Change character
			Invoke("ReloadCharacterWithDelayMainScreen",0.02f);
												
			//Menus
			HideAllMenus();
			mainMenu.SetActive(true);
			
			// A run left through the go-to-menu confirmation leaves its tutorial on screen.
			tutorialGameObject.SetActive(false);
						
			// sceneVelocity is zeroed directly rather than frozen; a new run sets its own start
			// speed.
			scoreValue = 0;				
			// Re-read from saved data on each visit, so Update's score rate follows the saved
			// value.
			multiplier = persistentPlayerDataManager.GetMultiplier ();
			sceneVelocity = 0;
			playerController.ResetPlayerControllerPositionAndRotation();
			agentController.addEvent(new GameEvent(GameEventType.EnteredMainMenu));
			
			//Reset Camera
			mainCameraTransform.localPosition = new Vector3(-15.118f,4.15671f,16.1458f);
			mainCameraTransform.localRotation = Quaternion.Euler(16.85829f,132.911f,4.255893f);
			fatherCamera.transform.localPosition = new Vector3(0f,3.517985f,-5.110487e+006f);
			fatherCamera.transform.localRotation = Quaternion.Euler(354.5546f,0f,0f);
			break;
			
		case (int)GameStateDouble.Estado_Cinematica:	
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_Cinematica;
			// Coming from the restart confirmation or the end screen, the old run's segments are
			// cleared first; otherwise only ResetSegmentsGenerator runs.
			if(backSceneState == (int)GameStateDouble.Estado_Menu_Sure_Restart || backSceneState == (int)GameStateDouble.Estado_FinCorrida)
			{
				//Clean map and generate only initial sections			
				segmentsGenerator.DisableAllTheElementsInTheScene();					
				segmentsGenerator.MakeDefaultScene();							
			}
			
			//Generate initial scene
			segmentsGenerator.ResetSegmentsGenerator();
			
			//Set menu to hide
			HideAllMenus();
			
			//Start play animation			
			camera.animation.Play("Cinematic");
			// EnterRunningMode switches to Corriendo 2 s after the cinematic starts; the hey sound
			// comes at 1 s.
			Invoke("EnterRunningMode",2.0f);							
			// A character chosen on the end-of-run upgrade screen replaces the last run's one.
			if(defCharacter != persistentPlayerDataManager.GetDefaultCharacter())
			{
				// Needs a character already loaded, since player is dereferenced. The immediate
				// reload replaces player and playerAnimations, so it must come before the
				// Cinematic call below.
				player.transform.parent = GameObject.FindGameObjectWithTag(Tags.charactersHome).transform;
				player.SetActive(false);
				ReloadCharacterWithDelayMainScreen();
			}
			playerAnimations.Cinematic();												
			Invoke("PlayHeySound",1.0f);

			//Reset Camera
			playerFatherController.ResetPositionAndRotationAndParameters();					
			playerXAxisControllerScript.ResetXAxisController();					
			playerController.ResetPlayerControllerPositionAndRotation();					
			playerController.SetNoActiveCinematicTime();
			
			//Initial params
			scoreValue = 0;
			multiplier = persistentPlayerDataManager.GetMultiplier ();
			// Read once per run, so the banner in Update compares against the record as it stood
			// before this run.
			highestScore = persistentPlayerDataManager.GetHighestScore();
			isHighScoreSurpassedInThisgame = false;
			moonShinesToken = 0;
			moonShinesTokenLbl.text = "0";			
			
			//Stop sound
			runningModeSound.audio.Stop();
			mainMenuSound.audio.Stop();
						
			//Reset objectives manager
			objectivesManager.ResetObjectivesManager();
			
			//Event send
			agentController.addEvent(new GameEvent(GameEventType.EnteredCinematicMode));			
			
			//Set moonshinetypeselector
			itemsGenerator.SetMoonshineTypeSelector();
			
			break;
			
		case (int)GameStateDouble.Estado_Corriendo:		
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_Corriendo;			
			
			// The camera is zeroed within its parent, undoing the menu pose set in MainScreen.
			mainCameraTransform.localPosition = Vector3.zero;
			mainCameraTransform.localRotation = Quaternion.identity;
			
			//Set menu to hide
			HideAllMenus();
			
			//Set game menus			
			scorePanel.SetActive(true);
			moonShineBar.SetActive(true);			
			pauseButton.SetActive(true);
			
			//Play music
			runningModeSound.audio.Play();
			mainMenuSound.audio.Stop();			
			
			// Counted once per run start; resuming after a pause goes through
			// Corriendo_After_Pause and does not count.
			persistentPlayerDataManager.SetTotalGames();
			
			//Speed params
			sceneVelocity = sceneStartVelocity;						
			playerAnimations.Idle();
			
			
			// Distance and its first banner target restart with each run.
			distance = 0;
			distancePanelNextTarget = 250;
			
			//Reset Moonshine bar
			moonShineBarController.UpdateBar(0);
			moonshineJarController.Reset(0);
			
			//Destroy cinematic bootle 
			GameObject cinematicBottle = GameObject.FindGameObjectWithTag("Cinematic_Bottle");			
			Destroy(cinematicBottle);
			
			//Timers invoke repeating
			mistakeModeTimer = 0;
			magnetSphereTimer = 0;
			shieldTimer = 0;
			extralifeTimer = 0;
			InvokeRepeating("UpdateTimers",1,1);
				
			// On a tutorial run items come on demand and the segment generator follows a tutorial
			// map queue; Update switches both back to random generation once the tutorial reports
			// it has finished.
			if(persistentPlayerDataManager.getIsTutorial())
			{
				tutorialGameObject.SetActive(true);
				tutorial.initialize();
				itemsGenerator.setGenerationMode(GenerationMode.ON_DEMAND);
				segmentsGenerator.tutorialActive = true;
				segmentsGenerator.createTutorialMapQueue();
				
			}
			else
			{
				tutorialGameObject.SetActive(false);
				itemsGenerator.setGenerationMode(GenerationMode.RANDOM);
				segmentsGenerator.tutorialActive = false;
			}
			
			//Event send
			agentController.addEvent(new GameEvent(GameEventType.EnteredRunningMode));			
			
			//Extra life icon
			if(persistentPlayerDataManager.GetExtraLife() > 0)
			{
				extraLifeTexture.gameObject.SetActive(true);	
				extraLifeTexture.mainTexture = extraLifeDisabledTexture;					
			}						
			else
				extraLifeTexture.gameObject.SetActive(false);
			
			//Sprint500 icon
			if(persistentPlayerDataManager.GetSprint500() > 0)
			{
				sprint500Texture.gameObject.SetActive(true);
				sprint500Texture.mainTexture = sprint500DisabledTexture;
			}						
			else
				sprint500Texture.gameObject.SetActive(false);
			
			//Sprint1000 icon
			if(persistentPlayerDataManager.GetSprint1000() > 0)
			{
				sprint1000Texture.gameObject.SetActive(true);	
				sprint1000Texture.mainTexture = sprint1000DisabledTexture;
			}				
			else
				sprint1000Texture.gameObject.SetActive(false);
					
			// Reset per run; it counts only time spent in the two running states.
			gameTimer = 0.0f;
				
			playerXAxisController.lateralMovementActive = true;
			
			break;
			
		case (int)GameStateDouble.Estado_FinCorrida:		
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_FinCorrida;
			
			//Set menu to hide
			HideAllMenus();
			
			//Music
			if(backSceneState != (int)GameStateDouble.Estado_Comprar_Upgrades 
				&& backSceneState != (int)GameStateDouble.Estado_MasCoins)
			{
				runningModeSound.audio.Stop();
				mainMenuSound.audio.Play();
			}			
			
			//Save stats
			persistentPlayerDataManager.SetHighestScore((int)scoreValue);
			persistentPlayerDataManager.SetLongestRun((int)distance);			
			
			// The run's coins and distance are credited only when arriving straight from a run
			// or the ad flow. Returning from the end-game submenus must not credit them a second
			// time.
			if(backSceneState == (int)GameStateDouble.Estado_Corriendo 
				|| backSceneState == (int)GameStateDouble.Estado_Corriendo_After_Pause
				|| backSceneState == (int)GameStateDouble.Estado_Descansar
				|| backSceneState == (int)GameStateDouble.Estado_Show_Add_From_Main_Menu
				|| backSceneState == (int)GameStateDouble.Estado_Back_To_Main_Menu)
			{
				persistentPlayerDataManager.AddMoonShineCash(moonShinesToken);
				persistentPlayerDataManager.SetTotalMoonShinesCaught(moonShinesToken);
				persistentPlayerDataManager.SetMostMoonShines(moonShinesToken);				
				persistentPlayerDataManager.SetTotalDistance((int)distance);
			}								
			
			endGameMenu.SetActive(true);
						
			//Stop game
			sceneVelocity = 0;
			HideDistanceAndHighScorePanel();
			playerController.StopAnimation();
			CancelInvoke("UpdateTimers");
			
			//Hide tutorial
			if(tutorialGameObject.activeInHierarchy)
			{
				tutorialGameObject.SetActive(false);
			}
			
			//Event send
			agentController.addEvent(new GameEvent(GameEventType.EnteredEndGameMode));			
			
			break;
			
		case (int)GameStateDouble.Estado_Pause:		
			// A crash has its end or continue pending, and so has the extra life's countdown its
			// resume: a pause would repeat them.
			if(playerController.IsInvoking("Kill") || sceneState == (int)GameStateDouble.Estado_Continue_With_Extra_Life)
				break;
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_Pause;
			
			//Set menu to hide
			HideAllMenus();			
			pauseMenu.SetActive(true);
			
			//Music
			if(backSceneState != (int)GameStateDouble.Estado_Menu_Sure_Restart
				&& backSceneState != (int)GameStateDouble.Estado_Menu_Sure_Menu)
			{
				runningModeSound.audio.Stop();
				mainMenuSound.audio.Play();	
			}
						
			//Hide time panels
			HideDistanceAndHighScorePanel();
			
			//Stop game
			if(backSceneState != (int)GameStateDouble.Estado_Menu_Sure_Restart 
				&& backSceneState != (int)GameStateDouble.Estado_Menu_Sure_Menu)
			FreezeSceneVelocity();
			
			// Timers stop with the game; Corriendo_After_Pause starts them again.
			playerController.StopAnimation();			
			CancelInvoke("UpdateTimers");

			//Pause tutorial if it is active
			if(tutorialGameObject.activeInHierarchy && !tutorial.hasFinished)
			{
				tutorial.pause();				
			}
			
			break;

		case (int)GameStateDouble.Estado_Objetivos:										
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_Objetivos;
			
			//Set menu to hide
			HideAllMenus();
			objectiveMenu.SetActive(true);
			break;
			
		case (int)GameStateDouble.Estado_Estadisticas:			
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_Estadisticas;
			
			//Set menu to hide
			HideAllMenus();			
			statsMenu.SetActive(true);		
			break;
			
		case (int)GameStateDouble.Estado_Upgrades:			
			// Upgrades opened from the coin shop or the objectives screen return to the main screen
			// rather than to those, so Escape or back does not bounce between the two.
			if(sceneState == (int)GameStateDouble.Estado_MasCoins || sceneState == (int)GameStateDouble.Estado_Descansar)
				backSceneState = (int)GameStateDouble.Estado_MainScreen;
			else
				backSceneState = sceneState;
			
			sceneState = (int)GameStateDouble.Estado_Upgrades;
			
			//Set menu to hide
			HideAllMenus();			
			upgradeMenu.SetActive(true);		
			break;
			
		case (int)GameStateDouble.Estado_MasCoins:				
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_MasCoins;
			
			//Set menu to hide
			HideAllMenus();			
			moreCoinsMenu.SetActive(true);		
			break;
			
		case (int)GameStateDouble.Estado_Opciones:				
			backSceneState = sceneState;
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_Opciones;
			
			//Set menu to hide
			HideAllMenus();			
			optionsMenu.SetActive(true);		
			break;
			
		case (int)GameStateDouble.Estado_Corriendo_After_Pause:			
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_Corriendo_After_Pause;						
			
			//Set menu to hide
			HideAllMenus();
			
			//Set game huds			
			scorePanel.SetActive(true);
			moonShineBar.SetActive(true);			
			pauseButton.SetActive(true);
						
			// Restores the speed saved at the pause; Resume gets here 3 s into the countdown, or
			// through ResumeFromExtraLife after an extra life.
			UnFreezeSceneVelocity();
			
			runningModeSound.audio.Play();
				
			playerAnimations.Idle();
			InvokeRepeating("UpdateTimers",1,1);

			//Resume tutorial
			if(tutorialGameObject.activeInHierarchy && !tutorial.hasFinished)
			{
				tutorial.resume();
			}
			
			playerController.isCinematicTime = false;
			// Resuming re-enables the player's lateral movement as a fresh run start does.
			playerXAxisController.lateralMovementActive = true;
			break;
			
		case (int)GameStateDouble.Estado_Menu_Sure_Restart:
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_Menu_Sure_Restart;
			
			//Set menu to hide
			HideAllMenus();			
			// The confirmations sit over a black screen; the run stays frozen from the pause,
			// whose case skips re-freezing when Back returns to it.
			restartSureMenu.SetActive(true);		
			blackScreen.SetActive(true);
			break;
			
		case (int)GameStateDouble.Estado_Menu_Sure_Menu:
			backSceneState = sceneState;			
			sceneState = (int)GameStateDouble.Estado_Menu_Sure_Menu;
			
			//Set menu to hide
			HideAllMenus();			
			menuSureMenu.SetActive(true);		
			blackScreen.SetActive(true);
			break;
			
		case (int)GameStateDouble.Estado_Comprar_Upgrades:						
			backSceneState = sceneState;			
			sceneState = (int)GameStateDouble.Estado_Comprar_Upgrades;					
			//Set menu to hide
			HideAllMenus();			
			upgradeEndGameMenu.SetActive(true);							
			break;
			
		case (int)GameStateDouble.Estado_Countdown_After_Pause:			
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_Countdown_After_Pause;
			
			//Set menu to hide
			HideAllMenus();			
			// Resume fires at 3 s and the countdown object is hidden at 4 s, so its last second
			// shows over the running game. Both musics stay silent during the count; Resume starts
			// the run music.
			countDown.SetActive(true);
			Invoke("HideCountDown",4.0f);
			Invoke("Resume",3);			
			
			runningModeSound.audio.Stop();
			mainMenuSound.audio.Stop();						
			break;
			
		case (int)GameStateDouble.Estado_More_Coins_From_Gameover:
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_More_Coins_From_Gameover;
			//Set menu to hide
			HideAllMenus();			
			moreCoinsEndGameMenu.SetActive(true);			
			break;
			
		case (int)GameStateDouble.Estado_Not_Enough_Coins_From_Menu:
			// The popup relabels sceneState as the screen it covers and keeps backSceneState, so
			// Back from it acts as Back from that screen: Comprar_Upgrades goes to FinCorrida,
			// Upgrades to its stored previous screen.
			sceneState = (int)GameStateDouble.Estado_Upgrades;
			//Set menu to hide
			HideAllMenus();			
			notEnoughMoonshines.SetActive(true);
			blackScreen.SetActive(true);
			break;
			
		case (int)GameStateDouble.Estado_Not_Enough_Coins_From_Gameover:
			sceneState = (int)GameStateDouble.Estado_Comprar_Upgrades;
			//Set menu to hide
			HideAllMenus();			
			notEnoughMoonshinesEndGame.SetActive(true);
			blackScreen.SetActive(true);
			break;
			
		case (int)GameStateDouble.Estado_Descansar:
			backSceneState = sceneState;			
			sceneState = (int)GameStateDouble.Estado_Descansar;
			
			//Set menu to hide
			HideAllMenus();			
			objectivesEndGameMenu.SetActive(true);
			
			//Stop game
			sceneVelocity = 0;
			HideDistanceAndHighScorePanel();
			playerController.StopAnimation();
			CancelInvoke("UpdateTimers");
			
			// A run can end on this screen, so its tutorial is hidden here as in FinCorrida.
			tutorialGameObject.SetActive(false);
			
			break;
			
		case (int)GameStateDouble.Estado_Continue_With_Extra_Life:
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_Continue_With_Extra_Life;
			
			//Get position
			GameObject tileCentralObstacle = segmentDetector.ReturnCloserSegmentGameObject();							
			var treeList = segmentsGenerator.mapTree.getChildSegmentNodes(tileCentralObstacle);
			var nextTileObject = treeList[0];															
			playerFatherController.setTargetPosition(nextTileObject.getData().getGameObject().transform.position);
			// The father's rotation is set to the tile's rotation, and that same value is passed
			// as the target rotation.
			playerFatherController.setTargetRotation(playerFather.transform.rotation = nextTileObject.getData().getGameObject().transform.rotation);
			
			countDown.SetActive(true);
			Invoke("HideCountDown",4.0f);
			// Shield mode is cleared when this resume fires, 3 s later. The resume starts the
			// timers again, so they stop here as in a pause.
			CancelInvoke("UpdateTimers");
			Invoke("ResumeFromExtraLife",3);		
			
			//Disable extra life button
			extraLifeTexture.mainTexture = extraLifeDisabledTexture;			
			break;
			
		case (int)GameStateDouble.Estado_Show_Add_From_Main_Menu:
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_Show_Add_From_Main_Menu;
			// Shows an interstitial at the default location; the state then waits in Update for a
			// close, click or load-failure event.
			Chartboost.showInterstitial(CBLocation.Default);
			break;
			
		case (int)GameStateDouble.Estado_Back_To_Main_Menu:
			backSceneState = sceneState;
			sceneState = (int)GameStateDouble.Estado_Back_To_Main_Menu;
			// Unlike most cases, HideAllMenus is not called; the remove-ads menu appears over what
			// is on screen until a button event arrives.
			menuRemoveAds.SetActive(true);			
			break;								
		}		
	}

	/// <summary>
	/// Resume goes through Corriendo_After_Pause, so the speed restored is whatever
	/// FreezeSceneVelocity last saved.
	/// </summary>
	private void ResumeFromExtraLife()
	{				
		Resume();		
		playerController.ExitShieldMode();
	}
	
	// Update is called once per frame
	void Update () {
		// Score, distance and milestone banners are processed only in the two running states. The
		// ad states just poll their event lists.
		switch(sceneState)
		{
		case (int)GameStateDouble.Estado_Corriendo:
		case (int)GameStateDouble.Estado_Corriendo_After_Pause:
			
			//Update game timer
			gameTimer += Time.deltaTime;
			
			//Tutorial handle
			if(tutorialGameObject.activeInHierarchy && tutorial.hasFinished && !playerController.IsInvoking("Kill"))
			{
				// Once the tutorial reports done and no crash is pending, it is switched off for
				// good: generation goes random and the saved flag keeps later runs from starting
				// it.
				tutorialGameObject.SetActive(false);
				segmentsGenerator.tutorialActive = false;
				itemsGenerator.setGenerationMode(GenerationMode.RANDOM);
				persistentPlayerDataManager.setIsTutorial(false);
			}
			
			//Game velocity
			sceneVelocity+= 0.0006f;									
			// Score, speed and distance grow per frame, not per second: with multiplier 2 the
			// score gains 0.8 a frame, about 48 a second at 60 fps.
			scoreValue+=0.4f*multiplier;
			int score = (int)scoreValue;
			scoreLbl.text = score.ToString();
			
			//Update distance
			distance += 0.016f*Mathf.Abs(sceneVelocity);
			// At the start speed of 16, distance grows 0.256 per frame, so the 250 m banner first
			// appears after about 977 frames; the label shows the target passed, then the target
			// moves on by 250.
			if(distance > distancePanelNextTarget)
			{
				distancePanel.SetActive(true);
				distancePanelLbl.text =  distancePanelNextTarget.ToString() + "m";				
				// Each banner hides itself 2 s later, and this call hides the high-score panel
				// too.
				Invoke("HideDistanceAndHighScorePanel",2);
				distancePanelNextTarget += 250;
			}				
			
			//Check extra objetives for 10 secconds sprints
			if(gameTimer >= 10)
			{
				// Sprint icons last only the first 10 s of running time; paused time is not
				// counted.
				if(sprint500Texture.gameObject.activeInHierarchy)
					sprint500Texture.gameObject.SetActive(false);					
				if(sprint1000Texture.gameObject.activeInHierarchy)
					sprint1000Texture.gameObject.SetActive(false);
			}
				
			//Check if player surpassed high score
			if(!isHighScoreSurpassedInThisgame && highestScore > 0 & scoreValue > highestScore)
			{
				highScorePanel.SetActive(true);	
				// Characters 0 and 4 use one voice, 1 and 2 the girl's, and all others the
				// bigfoot's.
				if(defCharacter == 0 || defCharacter == 4)
					highScoreSound.audio.Play();
				else if(defCharacter == 1 || defCharacter == 2)
					highScoreGirlSound.audio.Play();
				else
					highScoreBigfootSound.audio.Play();
				
				isHighScoreSurpassedInThisgame = true;
			}
								
			break;
			
		// No score or distance accrue while the extra-life countdown runs.
		case (int)GameStateDouble.Estado_Continue_With_Extra_Life:
						
			break;
		case (int)GameStateDouble.Estado_Show_Add_From_Main_Menu:
			handleShowAd();
			break;
			
		case (int)GameStateDouble.Estado_Back_To_Main_Menu:
			handleShowingRemoveAdsMenu();
			break;
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)) {
            // Read in every state: each case is Back's answer on that screen (none in the cinematic,
            // the countdowns, and the objectives, ad and remove-ads screens that end a run), and the
            // default goes back to the screen before.
            switch(sceneState)
            {
			case (int)GameStateDouble.Estado_Cinematica:
			case (int)GameStateDouble.Estado_Countdown_After_Pause:
			case (int)GameStateDouble.Estado_Continue_With_Extra_Life:
			case (int)GameStateDouble.Estado_Descansar:
			case (int)GameStateDouble.Estado_Show_Add_From_Main_Menu:
			case (int)GameStateDouble.Estado_Back_To_Main_Menu:
				break;
			case (int)GameStateDouble.Estado_MainScreen:
				Application.Quit();
				break;
			case (int)GameStateDouble.Estado_FinCorrida:
				SetSceneState((int)GameStateDouble.Estado_MainScreen);
				break;
			case (int)GameStateDouble.Estado_Corriendo:
			case (int)GameStateDouble.Estado_Corriendo_After_Pause:
				SetSceneState((int)GameStateDouble.Estado_Pause);
				break;
			case (int)GameStateDouble.Estado_Pause:
				SetSceneState((int)GameStateDouble.Estado_Countdown_After_Pause);
				break;
			case (int)GameStateDouble.Estado_Comprar_Upgrades:
				SetSceneState((int)GameStateDouble.Estado_FinCorrida);
				break;
			case (int)GameStateDouble.Estado_More_Coins_From_Gameover:
				// The coin screen opened from the end-game upgrade screen returns there; opened
				// from the end screen, it returns to FinCorrida.
				if(backSceneState == (int)GameStateDouble.Estado_Comprar_Upgrades)
					SetSceneState((int)GameStateDouble.Estado_Comprar_Upgrades);
				else
					SetSceneState((int)GameStateDouble.Estado_FinCorrida);
				break;
            default:
				// Every other screen goes back one step; e.g. from Objetivos opened on the main
				// screen, backSceneState is 0 and Back reopens MainScreen.
				SetSceneState(backSceneState);
				break;
            }
        }
	}
	
	/// <summary>
	/// Drains the queued events while the remove-ads menu is up; either button leads to the
	/// objectives screen when an objective was achieved and to the end screen otherwise, and events
	/// of any other type are dropped by the final Clear.
	/// </summary>
	private void handleShowingRemoveAdsMenu() {
		
		foreach(GameEvent gameEvent in events) {
			switch(gameEvent.getType())
			{
			
			case GameEventType.DoNotRemoveAdsButtonPressed:
				if(objectivesManager.IsObjectiveAchieved())
					SetSceneState((int)GameStateDouble.Estado_Descansar);
				else
					SetSceneState((int)GameStateDouble.Estado_FinCorrida);
				// HideAllMenus does not cover this menu, so it is closed here after the
				// transition.
				menuRemoveAds.SetActive(false);
				break;
				
			case GameEventType.RemoveAdsButtonPressed:
				if(objectivesManager.IsObjectiveAchieved())
					SetSceneState((int)GameStateDouble.Estado_Descansar);
				else
					SetSceneState((int)GameStateDouble.Estado_FinCorrida);
				menuRemoveAds.SetActive(false);
				// The remove-ads choice also opens an external page through Application.OpenURL
				// after the state change.
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
				break;
			}
		}
		events.Clear();
	}
	/// <summary>
	/// Runs each frame in the ad state. Closing or clicking the ad leads to the remove-ads offer on
	/// every fifth end-game: with a saved counter of 4, (4 + 1) % 5 is 0; with 3 it is 4, so the
	/// objectives or end screen follows directly. A load failure skips the offer.
	/// </summary>
	private void handleShowAd() {
		
		foreach(GameEvent gameEvent in events) {
			switch(gameEvent.getType())
			{
			case GameEventType.DidCloseInterstitialEvent:
			case GameEventType.DidClickInterstitial:
				
				if((persistentPlayerDataManager.getEndGameCounter() +1) % 5 == 0)
				{
					SetSceneState((int)GameStateDouble.Estado_Back_To_Main_Menu);
				}
				else
				{
				
					if(objectivesManager.IsObjectiveAchieved())
						SetSceneState((int)GameStateDouble.Estado_Descansar);
					else
						SetSceneState((int)GameStateDouble.Estado_FinCorrida);
				}
				break;
			
			case GameEventType.DidFailToLoadInterstitial:
				if(objectivesManager.IsObjectiveAchieved())
					SetSceneState((int)GameStateDouble.Estado_Descansar);
				else
					SetSceneState((int)GameStateDouble.Estado_FinCorrida);
				break;
			}
		}
		// The end-game counter advances once per handled ad, detected by the state having left
		// Show_Add_From_Main_Menu; frames with no event leave it unchanged.
		if(sceneState != (int)GameStateDouble.Estado_Show_Add_From_Main_Menu)
			persistentPlayerDataManager.setEndGameCounter(persistentPlayerDataManager.getEndGameCounter() + 1);
		events.Clear();
	}
	
	/// <summary>
	/// Zeroes the reward label under the tagged follow objective, if that object is active and has
	/// a UILabel, then grants the free 250 coins and saves that the page was followed; result is
	/// not read.
	/// </summary>
	private void followMountainManRequestDidFinish(object result)
	{
		GameObject followUsObjectiveMoonShine = GameObject.FindWithTag("FollowUsOnTwitterMoonshines");
        if (followUsObjectiveMoonShine != null)
        {
            UILabel label = followUsObjectiveMoonShine.GetComponentInChildren<UILabel>();
            if (label != null) {
                label.text = "0";
            }
        }
        addFreeMoonshines();
		persistentPlayerDataManager.setHasFollowedTwitterPage(true);
	}
	
	/// <summary>
	/// Events only queue here; they are read by whichever of the two event handlers Update runs
	/// next.
	/// </summary>
	public void addEvent(GameEvent gameEvent) {
		events.Add(gameEvent);
	}
	
	/// <summary>
	/// The amount is added to the current run's token total, and only the amount to the cash and
	/// the total caught: the run's own coins are paid out when it ends.
	/// </summary>
	public void addMoonshines(int moonshinesToAdd)
	{
		//Aumenta la p-lata!
		SetMoonshinesToken(moonshinesToAdd);
		// The amount is banked at once and saved below, so coins from this call do not wait for
		// the run to end.
		persistentPlayerDataManager.AddMoonShineCash(moonshinesToAdd);
		persistentPlayerDataManager.SetTotalMoonShinesCaught(moonshinesToAdd);
		// The most-coins record is fed the run total, not just this amount.
		persistentPlayerDataManager.SetMostMoonShines(moonShinesToken);
		
		//Actualizo la interfaz
		GameObject tmpPanelTotalMoonshines = GameObject.FindWithTag(Tags.upgradeMenuTotalMoonshines);
		// The upgrade menu's total label is refreshed only if its tagged object is found;
		// FindWithTag finds active objects only.
		if(tmpPanelTotalMoonshines)
		{
			LabelScriptMoonShineCash tmpLabelScript = tmpPanelTotalMoonshines.GetComponent<LabelScriptMoonShineCash>();
			if(tmpLabelScript != null)
			{
				tmpLabelScript.UpdateMoonshineCash();
			}
		}
		persistentPlayerDataManager.SaveData();
	}

	public void addFreeMoonshines()
	{
		// A fixed reward of 250, counted into the current run total as well.
		addMoonshines(250);
	}
		
	/// <summary>
	/// The countdown, remove-ads menu, tutorial, and distance and high-score panels are not covered
	/// here; callers hide those themselves.
	/// </summary>
	private void HideAllMenus ()
	{
		mainMenu.SetActive(false);
		endGameMenu.SetActive(false);
		pauseMenu.SetActive(false);
		objectiveMenu.SetActive(false);		
		statsMenu.SetActive(false);
		upgradeMenu.SetActive(false);
		upgradeEndGameMenu.SetActive(false);
		moreCoinsMenu.SetActive(false);
		moreCoinsEndGameMenu.SetActive(false);
		optionsMenu.SetActive(false);
		//Manage running mode and after pause mode
		scorePanel.SetActive(false);
		moonShineBar.SetActive(false);				
		pauseButton.SetActive (false);
		restartSureMenu.SetActive(false);
		menuSureMenu.SetActive(false);	
		blackScreen.SetActive(false);
		notEnoughMoonshines.SetActive(false);	
		notEnoughMoonshinesEndGame.SetActive(false);
		objectivesEndGameMenu.SetActive(false);
	}
	
	private void EnterRunningMode()
	{
		SetSceneState((int)GameStateDouble.Estado_Corriendo);
	}
	
	private void Resume()
	{
		// Invoke target shared by the pause countdown and ResumeFromExtraLife.
		SetSceneState((int)GameStateDouble.Estado_Corriendo_After_Pause);			
	}
		
	private void PlayHeySound()
	{
		heySound.audio.Play();
	}
	
	private void HideCountDown()
	{
		countDown.SetActive(false);		
	}
	
	private void HideDistanceAndHighScorePanel()
	{
		// Also an Invoke target, 2 s after a distance banner appears.
		distancePanel.SetActive(false);		
		highScorePanel.SetActive(false);
	}
	
	public void SetMoonshinesToken(int addMoonshines)
	{			
		// Adds rather than sets; the label and bar show the run total after the addition, e.g. 3
		// then 2 gives 5.
		moonShinesToken += addMoonshines;
		moonShinesTokenLbl.text = moonShinesToken.ToString();
		moonShineBarController.UpdateBar(moonShinesToken);
	}
	
	public void StopGameVelocity()
	{
		// Zeroes speed without saving it, so a later UnFreezeSceneVelocity restores the last
		// frozen speed, not this one.
		sceneVelocity = 0;
	}
		
	/// <summary>
	/// Places the saved default character at the father's position, raised 0.39 for characters 1, 2
	/// and 4 and 0.97 for 3, with 0 left level; e.g. a father at y 1 puts character 3 at 1.97. The
	/// character is activated and positioned before SearchPlayer, reparented under the player
	/// controller, and its Animations component becomes playerAnimations.
	/// </summary>
	private void ReloadCharacterWithDelayMainScreen()
	{		
		defCharacter = persistentPlayerDataManager.GetDefaultCharacter();
		Vector3 playerChangedPosition = playerFather.transform.position;
		if(defCharacter == 1 || defCharacter == 2 || defCharacter == 4)			
			playerChangedPosition = new Vector3(playerFather.transform.position.x,playerFather.transform.position.y + 0.39f, playerFather.transform.position.z);		
		else if(defCharacter == 3)			
			playerChangedPosition = new Vector3(playerFather.transform.position.x,playerFather.transform.position.y + 0.97f, playerFather.transform.position.z);

		characterArray[defCharacter].SetActive(true);
		characterArray[defCharacter].transform.position = playerChangedPosition;
		playerController.SearchPlayer();
		player = characterArray[defCharacter];
		player.transform.parent = playerController.transform;
		playerController.ResetTexture();
		playerAnimations = player.GetComponent<Animations>();
		playerController.animation.Stop();
		playerAnimations.MainScreen();
	}
	
	private void invokeMakeDefaultScene()
	{
		// Invoke target run 0.02 s after Awake.
		segmentsGenerator.MakeDefaultScene();
	}
	
	/// <summary>
	/// The speed saved here is the one UnFreezeSceneVelocity restores. A crash freezes it, so no
	/// pause is let in before the crash is over.
	/// </summary>
	public void FreezeSceneVelocity()
	{
		// Calling this twice without an unfreeze saves 0 and loses the real speed, which is why
		// Pause skips it when returning from a confirmation.
		savedSceneVelocity = sceneVelocity;
		sceneVelocity = 0;
	}
	
	public void AddScore(int sco)
	{
		// Adds straight to the fractional score; Update shows it on the next frame.
		scoreValue += sco;
	}
	
	public void UnFreezeSceneVelocity()
	{								
		sceneVelocity = savedSceneVelocity;		
	}
	
	/// <summary>
	/// Called every second by InvokeRepeating while running. A timer at 0 ends its effect on every
	/// tick; above 0 it only counts down. E.g. AddTimeToShieldTimer(5) from 0: ticks take it from 5
	/// to 0 over five seconds and the sixth tick calls ExitShieldMode.
	/// </summary>
	public void UpdateTimers()
	{
		//Mistake mode
		if(mistakeModeTimer == 0)
		{
			playerController.ExitMistakeMode();			
		}
		else
		{
			mistakeModeTimer--;
		}
		
		//MagnetSphere
		if(magnetSphereTimer == 0)
		{
			playerController.HideMagnetSphere();			
		}
		else
		{
			magnetSphereTimer--;
		}
		
		//Shield
		if(shieldTimer == 0)
		{
			// Only the shield exit is guarded by a mode check; the mistake and magnet exits repeat
			// every second while their timers sit at 0.
			if(playerController.shieldMode)
				playerController.ExitShieldMode();
		}
		else
		{
			shieldTimer--;
		}
				
		//Extralife
		extralifeTimer--;				
	}
	
	/// <summary>
	/// Adds to the remaining seconds, so a second pickup extends the effect rather than resetting
	/// it.
	/// </summary>
	public void AddTimeToMistakeModeTimer(int add)
	{
		mistakeModeTimer += add;
	}
	
	public void AddTimeToMagnetSphereTimer(int add)
	{
		magnetSphereTimer += add;
	}

	public void AddTimeToShieldTimer(int add)
	{
		shieldTimer += add;
	}
}
