/*
 * Runs the end-game screen's score posting as a per-frame state machine fed by queued events.
 * Start registers this object as a listener with tweetScore and twitterManager, and events reach
 * it through addEvent. Each frame, Update runs the handler for the current state; the handler
 * reads the whole queue, may switch state and popups, and then clears the queue. A button press
 * posts a screenshot with the score when already logged in, or asks for a login first. Result
 * popups stay up for POPUP_TIME seconds before the screen returns to waiting.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndGameMenuController : MonoBehaviour, GameEventReceiver {
	private const float POPUP_TIME = 3.0f;
	
	public GameController gameController;	
	public TweetScore tweetScore;
	
	private enum MenuState {
		WaitingUserInput,
		LoggingIntoTwitter,
		TwitterLoginFailed,
		PostingToTwitter,
		PostToTwitterFailed,
		PostToTwitterSuccessfull
	
	}
	
	public MountainManTwitterManager twitterManager;
	public GameObject popupTwitterLoginFailed;
	public GameObject popupLoggingIntoTwitter;
	public GameObject popupPostToTwitterSuccessfull;
	public GameObject popupPostToTwitterFailed;
	public GameObject popupPostingToTwitter;
	
	private MenuState state;		
	/// <summary>
	/// Adds up frame time while a result popup is shown, and is set back to 0 whenever a popup
	/// opens or closes.
	/// </summary>
	float menuTimer;
	
	/// <summary>
	/// Every handler clears this each frame, so any event the current state does not look for is
	/// dropped.
	/// </summary>
	List<GameEvent> events = new List<GameEvent>();
	
	void Start () {
		tweetScore.addListener(this);
		state = MenuState.WaitingUserInput;
		twitterManager.addEventListener(this);
	}
	
	void Update () {	
		switch(state) {
			case MenuState.WaitingUserInput:
				handleWaitingUserInput();
				break;
			case MenuState.LoggingIntoTwitter:
				handleLoggingIntoTwitter();
				break;
			case MenuState.TwitterLoginFailed:
				handleTwitterLoginFailed();
				break;
			case MenuState.PostingToTwitter:
				handlePostingToTwitter();
				break;
			case MenuState.PostToTwitterFailed:
				handlePostToTwitterFailed();
				break;
			case MenuState.PostToTwitterSuccessfull:
				handlePostToTwitterSuccessfull();
				break;
			default:
				break;
		}
	}
	
	void handlePostToTwitterSuccessfull () {
		menuTimer += Time.deltaTime;
		
		if (menuTimer >= POPUP_TIME) {
			menuTimer = 0;
			popupPostToTwitterSuccessfull.SetActive(false);
			state = MenuState.WaitingUserInput;
		}
		
		// Events that arrive while the popup is up are thrown away, so a button press has no
		// effect until the popup closes.
		events.Clear();	
	}
	void handlePostToTwitterFailed () {
		menuTimer += Time.deltaTime;
		
		if (menuTimer >= POPUP_TIME) {
			menuTimer = 0;
			popupPostToTwitterFailed.SetActive(false);
			state = MenuState.WaitingUserInput;
		}
		
		events.Clear();	
	}
	void handlePostingToTwitter () {
		// These two checks are not exclusive, so if both events are queued in the same frame, the
		// one later in the list sets the final state.
		foreach (GameEvent gameEvent in events)	{
			if (gameEvent.getType() == GameEventType.TwitterRequestDidFailEvent) {
				popupPostingToTwitter.SetActive(false);
				popupPostToTwitterFailed.SetActive(true);
				menuTimer = 0;
				state = MenuState.PostToTwitterFailed;
			} if (gameEvent.getType() == GameEventType.TwitterRequestDidFinishEvent) {
				popupPostingToTwitter.SetActive(false);
				popupPostToTwitterSuccessfull.SetActive(true);
				menuTimer = 0;
				state = MenuState.PostToTwitterSuccessfull;
			}
		}
		events.Clear();	
	}
	
	void handleTwitterLoginFailed () {
		menuTimer += Time.deltaTime;
		
		if (menuTimer >= POPUP_TIME) {
			popupTwitterLoginFailed.SetActive(false);
			menuTimer = 0;
			state = MenuState.WaitingUserInput;
		}
		
		events.Clear();	
	}
	
	void handleLoggingIntoTwitter () {		
		foreach (GameEvent gameEvent in events)	{
			// A successful login only returns to waiting; the player has to press the button again
			// to post.
			if (gameEvent.getType() == GameEventType.TwitterLoginSucceeded) {
				state = MenuState.WaitingUserInput;
				popupLoggingIntoTwitter.SetActive(false);
			} else if (gameEvent.getType() == GameEventType.TwitterLoginFailed) {
				state = MenuState.TwitterLoginFailed;
				
				popupLoggingIntoTwitter.SetActive(false);
				popupTwitterLoginFailed.SetActive(true);
				menuTimer = 0;
			}
		}
		
		events.Clear();	
	}
	
	void handleWaitingUserInput () {
		foreach (GameEvent gameEvent in events)	{
			if (gameEvent.getType() == GameEventType.TwitScoreButtonPressed) {
				if (twitterManager.isLogedIn()) {
					string screenShotName = "screenshot.png"; //Image to Post
					// The path below assumes the screenshot is saved under persistentDataPath with
					// this name.
					Application.CaptureScreenshot(screenShotName);
					string screenShotPath = Application.persistentDataPath+"/" + screenShotName;
					// The score is truncated, so 1234.9 appears as 1234.
					string msg = "I got " + ((int)gameController.scoreValue).ToString() + " points while escaping from the agent. Beat that! #MountainMan";
					GameEventTwitterPostImageRequest postStatusRequest = 
								new GameEventTwitterPostImageRequest(
								 			msg,
											screenShotPath);
						
					twitterManager.addEvent(postStatusRequest);
					state = MenuState.PostingToTwitter;
					popupPostingToTwitter.SetActive(true);
				} else {					
					twitterManager.addEvent(new GameEvent(GameEventType.TwitterLoginRequested));
					popupLoggingIntoTwitter.SetActive(true);
					state = MenuState.LoggingIntoTwitter;
					
				}
			}
		}
		
		events.Clear();	
	}
	
	/// <summary>
	/// Only queues the event; it is handled on the next Update, according to whatever the state is
	/// then.
	/// </summary>
	public void addEvent (GameEvent gameEvent) {
		events.Add(gameEvent);
	}
}
