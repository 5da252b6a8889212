/*
 * Runs the "get more coins" menu as a per-frame state machine covering button presses, Twitter
 * follow and Facebook post rewards, and moonshine purchases. Button, Twitter, Facebook and store
 * events arrive through addEvent into a shared list. Update dispatches on the current state to one
 * handler, which reads that list and then clears it, so events the current state does not look for
 * are dropped. Result panels are timed with menuTimer against PANEL_TIME before the menu returns
 * to WaitingUserInput. Reward flags are saved in persistent player data, and the button handlers
 * check them so a claimed follow or post is not started again.
 */
using UnityEngine;
using System.Collections.Generic;

public class GetMoreCoinsMenuController : MonoBehaviour, GameEventReceiver {
	public GameController gameController;
	public PersistentPlayerDataManager persistentPlayerDataManager;

	public MountainManTwitterManager twitterManager;
	public GameObject menuFollowingTwitterAccount;
	public GameObject menuLoggingIntoTwitter;
	public GameObject menuLoggingIntoTwitterFailed;
	public GameObject menuTwitterAccountFollowed;
	public UILabel labelMoonshinesForFollwingTwitterAccount;

	public MountainManFacebookManager facebookManager;
	public GameObject menuLoggingIntoFacebook;
	public GameObject menuLoggingIntoFacebookFailed;
	public GameObject menuPostingToFacebook;
	public GameObject menuPostingToFacebookSucceded;
	public GameObject menuPostingToFacebookFailed;
	public UILabel labelMoonshinesForPostingToFacebook;

	private enum MenuState {
		WaitingUserInput,
		LoggingIntoTwitter,
		TwitterLoginFailed,
		FollowingTwitterAccount,
		TwitterAccountFollowed,
		LoggingIntoFacebook,
		FacebookLoginFailed,
		PostingToFacebook,
		PostedToFacebook,
		FacebookPostSuccessfull,
		FacebookPostFailed,
		BuyingProduct
	}
	
	/// <summary>
	/// Seconds a result panel (failed, followed, posted) stays visible before it is hidden and the
	/// menu returns to waiting.
	/// </summary>
	private const float PANEL_TIME = 3.0f;
	private MenuState state;
	/// <summary>
	/// Seconds accumulated in the current timed state; states that show a result panel set it to 0
	/// on entry and again on exit.
	/// </summary>
	private float menuTimer;

	/// <summary>
	/// Events received since the last Update; each handler clears it after its pass, so an event is
	/// seen by at most one state.
	/// </summary>
	private List<GameEvent> events = new List<GameEvent>();
	private MountainManStoreManager storeManager;

	/// <summary>
	/// facebookManager is public, but it is replaced here by a tag lookup; twitterManager is still
	/// taken from the inspector.
	/// </summary>
	void Awake() {
		facebookManager = GameObject.FindGameObjectWithTag(Tags.facebookManager).GetComponent<MountainManFacebookManager>();
		storeManager = GameObject.FindGameObjectWithTag(Tags.storeManager).GetComponent<MountainManStoreManager>();
	}

	// Use this for initialization
	void Start () {
		// Runs after every Awake, so the managers found by tag are set before this receiver
		// registers with them.
		twitterManager.addEventListener(this);
		facebookManager.addEventListener(this);
		storeManager.addListener(this);
	}

	/// <summary>
	/// Each time the menu is shown, rewards already claimed display as 0 and the state goes back to
	/// waiting; panels and queued events are left as they are.
	/// </summary>
	void OnEnable() {
		if(persistentPlayerDataManager.getHasFollowedTwitterPage()) {
			labelMoonshinesForFollwingTwitterAccount.text = "0";
		}
		if(persistentPlayerDataManager.getHasPostedFacebookMessage()) {
			labelMoonshinesForPostingToFacebook.text = "0";
		}
		state = MenuState.WaitingUserInput;
	}
	
	// Update is called once per frame
	void Update () {
		// PostedToFacebook has no case, so in that state nothing runs and the event list is not
		// cleared.
		switch(state) {
			case MenuState.WaitingUserInput: {
				handleWaitingUserInput();
				break;
			}
			case MenuState.LoggingIntoTwitter: {
				handleLoggingIntoTwitter();
				break;
			}
			case MenuState.TwitterLoginFailed: {
				handleTwitterLoginFailed();
				break;
			}
			case MenuState.FollowingTwitterAccount: {
				handleFollowingAccount();
				break;
			}
			case MenuState.TwitterAccountFollowed: {
				handleTwitterAccountFollowed();
				break;
			}
			case MenuState.LoggingIntoFacebook: {
				handleLoggingIntoFacebook();
				break;
			}
			case MenuState.FacebookLoginFailed: {
				handleFacebookLoginFailed();
				break;
			}
			case MenuState.PostingToFacebook: {
				handlePostingToFacebook();
				break;
			}
			case MenuState.FacebookPostSuccessfull: {
				handleFacebookPostSuccessfull();
				break;
			}
			case MenuState.FacebookPostFailed: {
				handleFacebookPostFailed();
				break;
			}
			case MenuState.BuyingProduct: {
				handleBuyingProduct();
				break;
			}
			default: {
				break;
			}
		}
	}

	/// <summary>
	/// Waits for the store's result. A success credits the amount derived from the product name,
	/// saves, and refreshes the upgrade-menu total. Either result returns the menu to waiting.
	/// </summary>
	void handleBuyingProduct() {
		foreach(GameEvent gameEvent in events) {
			if(gameEvent.getType() == GameEventType.PurchaseSuccessfulEvent) {
				GameEventPurchaseSucessfulEvent sucessEvent = (GameEventPurchaseSucessfulEvent)gameEvent;
				string productName = sucessEvent.getProductName();
				int purchasedMoonshines = getMoonshinesPurchasedFromProductName(productName);
				persistentPlayerDataManager.AddMoonShineCash(purchasedMoonshines);
				persistentPlayerDataManager.SaveData();

				// The upgrade menu total label may be absent from the scene, so both the tagged
				// object and its component are null-checked.
				GameObject upgradeMenuTotalMoonshines = GameObject.FindWithTag(Tags.upgradeMenuTotalMoonshines);
				if(upgradeMenuTotalMoonshines) {
					LabelScriptMoonShineCash moonShineLabel = upgradeMenuTotalMoonshines.GetComponent<LabelScriptMoonShineCash>();
					if(moonShineLabel != null) {
						moonShineLabel.UpdateMoonshineCash();
					}
				}	
				Debug.Log("Product successfully purchased");
				state = MenuState.WaitingUserInput;
			} else if(gameEvent.getType() == GameEventType.PurchaseFailedEvent) {
				GameEventPurchaseFailedEvent purchaseFailedEvent = (GameEventPurchaseFailedEvent)gameEvent;
				Debug.Log("Purchase failed: " + purchaseFailedEvent.error);
				state = MenuState.WaitingUserInput;
			}
		}
		events.Clear();
	}

	/// <summary>
	/// Maps the purchased name to a product type through the store manager, then to an amount, e.g.
	/// MoonshinePack75000 gives 75000; any other type gives 0.
	/// </summary>
	private int getMoonshinesPurchasedFromProductName(string productName) {
	 	ProductType productType = storeManager.getProductTypeFromProductName(productName);
		switch(productType) {
			case ProductType.MoonshinePack2500: {
				return 2500;
			}
			case ProductType.MoonshinePack25000: {
				return 25000;
			}
			case ProductType.MoonshinePack75000: {
				return 75000;
			}
			case ProductType.MoonshinePack200000: {
				return 200000;
			}
		}
		return 0;
	}

	void handleFacebookPostFailed() {
		menuTimer += Time.deltaTime;
		if(menuTimer >= PANEL_TIME) {
			menuPostingToFacebookFailed.SetActive(false);
			menuTimer = 0.0f;
			state = MenuState.WaitingUserInput;
		}
		
		events.Clear();
	}

	/// <summary>
	/// After the panel time, this sets and saves the posted flag a second time;
	/// handlePostingToFacebook already did so when the reward was granted.
	/// </summary>
	void handleFacebookPostSuccessfull() {
		menuTimer += Time.deltaTime;
		if(menuTimer >= PANEL_TIME) {
			menuPostingToFacebookSucceded.SetActive(false);
			menuTimer = 0.0f;
			state = MenuState.WaitingUserInput;
			labelMoonshinesForPostingToFacebook.text = "0";
			persistentPlayerDataManager.setHasPostedFacebookMessage(true);
			persistentPlayerDataManager.SaveData();
		}
		
		events.Clear();
	}

	/// <summary>
	/// On success the free moonshines are granted and the flag saved at once, before the success
	/// panel's timer runs out.
	/// </summary>
	void handlePostingToFacebook() {
		foreach(GameEvent gameEvent in events) {
			if(gameEvent.getType() == GameEventType.FacebookImageSuccessfullyPosted) {
				menuPostingToFacebook.SetActive(false);
				state = MenuState.FacebookPostSuccessfull;
				menuPostingToFacebookSucceded.SetActive(true);
				menuTimer = 0.0f;
				gameController.addFreeMoonshines();
				labelMoonshinesForPostingToFacebook.text = "0";
				persistentPlayerDataManager.setHasPostedFacebookMessage(true);
				persistentPlayerDataManager.SaveData();
			} else if(gameEvent.getType() == GameEventType.FacebookImagePostFailed) {
				menuPostingToFacebook.SetActive(false);
				menuPostingToFacebookFailed.SetActive(true);
				state = MenuState.FacebookPostFailed;
				menuTimer = 0.0f;
			}
		}
		
		events.Clear();
	}

	void handleFacebookLoginFailed() {
		menuTimer += Time.deltaTime;
		if(menuTimer >= PANEL_TIME) {
			menuLoggingIntoFacebookFailed.SetActive(false);
			menuTimer = 0.0f;
			state = MenuState.WaitingUserInput;
		}
		
		events.Clear();
	}

	/// <summary>
	/// A session opening only returns the menu to waiting; the player must press the post button
	/// again to post.
	/// </summary>
	void handleLoggingIntoFacebook() {
		menuTimer += Time.deltaTime;
		foreach(GameEvent gameEvent in events) {
			if(gameEvent.getType() == GameEventType.FacebookSessionOpened) {
				menuLoggingIntoFacebook.SetActive(false);
				state = MenuState.WaitingUserInput;
			} 
			if(gameEvent.getType() == GameEventType.FacebookLoginFailedEvent) {
				menuLoggingIntoFacebook.SetActive(false);
				menuLoggingIntoFacebookFailed.SetActive(true);
				// The timer is zeroed here, before the timeout check below, so a failure is not
				// overridden by the 5 s timeout in the same frame.
				state = MenuState.FacebookLoginFailed;
				menuTimer = 0.0f;
			}
		}
		events.Clear();
		// Gives up after 5 s with no login result, hiding the panel without showing the failure
		// panel.
		if(menuTimer >= 5.0f) {
			menuLoggingIntoFacebook.SetActive(false);
			state = MenuState.WaitingUserInput;
			menuTimer = 0.0f;
		}
	}

	void handleTwitterAccountFollowed() {
		menuTimer += Time.deltaTime;
		if(menuTimer >= PANEL_TIME) {
			menuTwitterAccountFollowed.SetActive(false);
			menuTimer = 0.0f;
			state = MenuState.WaitingUserInput;
		}
		
		events.Clear();
	}

	void handleTwitterLoginFailed() {
		menuTimer += Time.deltaTime;
		//Wait enough time to show the login failed panel
		if(menuTimer >= PANEL_TIME) {
			menuLoggingIntoTwitterFailed.SetActive(false);
			menuTimer = 0.0f;
			state = MenuState.WaitingUserInput;
		}
		events.Clear();
	}	

	/// <summary>
	/// Unlike Facebook login, this has no timeout: the state holds until a Twitter login success or
	/// failure event arrives. Success returns to waiting, so the player presses follow again.
	/// </summary>
	void handleLoggingIntoTwitter() {
		foreach(GameEvent gameEvent in events) {
			if(gameEvent.getType() == GameEventType.TwitterLoginSucceeded) {
				menuLoggingIntoTwitter.SetActive(false);
				state = MenuState.WaitingUserInput;
			} 
			if(gameEvent.getType() == GameEventType.TwitterLoginFailed) {
				menuLoggingIntoTwitter.SetActive(false);
				menuLoggingIntoTwitterFailed.SetActive(true);
				state = MenuState.TwitterLoginFailed;
				menuTimer = 0.0f;
			}
		}
		events.Clear();
	}

	/// <summary>
	/// Only TwitterRequestDidFinishEvent leaves this state; it is taken as a completed follow,
	/// grants the reward and saves the flag. Any other event is discarded.
	/// </summary>
	void handleFollowingAccount() {
		foreach(GameEvent gameEvent in events) {
			if(gameEvent.getType() == GameEventType.TwitterRequestDidFinishEvent) {
				menuFollowingTwitterAccount.SetActive(false);
				menuTwitterAccountFollowed.SetActive(true);
				state = MenuState.TwitterAccountFollowed;
				menuTimer = 0.0f;
				gameController.addFreeMoonshines();
				labelMoonshinesForFollwingTwitterAccount.text = "0";
				persistentPlayerDataManager.setHasFollowedTwitterPage(true);
				persistentPlayerDataManager.SaveData();
			}
		}
		events.Clear();
	}

	/// <summary>
	/// If an earlier event in the batch changes state, later events in the same batch are still
	/// handled here, and the last handler to set state decides the next one.
	/// </summary>
	void handleWaitingUserInput() {
		foreach(GameEvent gameEvent in events) {
			switch(gameEvent.getType()) {
				case GameEventType.GetMoreCoinsMenuFollowUsOnTwitterButtonPressed: {
					handleGetMoreCoinsMenuFollowUsOnTwitterButtonPressed();
					break;
				}
				case GameEventType.GetMoreCoinsMenuPostToFacebookButtonPressed: {
					handleGetMoreCoinsMenuPostToFacebookButtonPressed();
					break;
				}
				case GameEventType.BuyMoonshinesRequest: {
					GameEventBuyMoonshines getMoonshinesEvent = (GameEventBuyMoonshines)gameEvent;
					handleBuyMoonshinesRequest(getMoonshinesEvent.getAmount());
					break;
				}
				default: {
					break;
				}
			}
		}
		events.Clear();
	}

	/// <summary>
	/// The product name is the store prefix followed by the amount, e.g. prefix plus 2500 gives
	/// "&lt;prefix&gt;2500"; handleBuyingProduct maps the purchased name back to a moonshine
	/// amount.
	/// </summary>
	void handleBuyMoonshinesRequest(int amount) {
		string productNamePrefix = storeManager.getProductNamePrefix();	
		string productName = productNamePrefix + amount.ToString();
		storeManager.buyProduct(productName);
		state = MenuState.BuyingProduct;
	}

	/// <summary>
	/// Does nothing once the post is claimed. A valid session with publish permissions captures a
	/// screenshot and posts it; a valid session without permissions leaves the menu waiting; no
	/// session starts a login.
	/// </summary>
	void handleGetMoreCoinsMenuPostToFacebookButtonPressed() {
		if(persistentPlayerDataManager.getHasPostedFacebookMessage() == false) {
			if(facebookManager.isSessionValid() == true) {
				if(facebookManager.hasPublishPermissions() == true) {
					string fileName = "screenshot.png";
					Application.CaptureScreenshot(fileName);
					string filePath = Application.persistentDataPath + "/" + fileName;
					facebookManager.post("I'm playing Mountain Man!", filePath);
					state = MenuState.PostingToFacebook;
					menuPostingToFacebook.SetActive(true);
				}
			} else {
				facebookManager.login();
				state = MenuState.LoggingIntoFacebook;
				menuLoggingIntoFacebook.SetActive(true);
			}
		}
	}

	/// <summary>
	/// When logged in, queues a POST follow request to the Twitter manager; otherwise it queues a
	/// login request and waits in LoggingIntoTwitter.
	/// </summary>
	void handleGetMoreCoinsMenuFollowUsOnTwitterButtonPressed() {
		if(persistentPlayerDataManager.getHasFollowedTwitterPage() == false) {
			if(twitterManager.twitterState == TwitterState.LoggedIn) {
				Dictionary<string, string> parameters = new Dictionary<string, string>();
			 	parameters.Add("screen_name", "ExampleGameAccount");
				parameters.Add("follow", "true");
				string httpMethod = "POST";
				string url = "1.1/friendships/create.json";
				GameEventTwitterRequest twitterRequestEvent = new GameEventTwitterRequest(httpMethod, url, parameters);
				twitterManager.addEvent(twitterRequestEvent);
				menuFollowingTwitterAccount.SetActive(true);
				state = MenuState.FollowingTwitterAccount;
			} else {
				twitterManager.addEvent(new GameEvent(GameEventType.TwitterLoginRequested));
				state = MenuState.LoggingIntoTwitter;
				menuLoggingIntoTwitter.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Events only take effect on the next Update, when the current state's handler reads them.
	/// </summary>
	public void addEvent(GameEvent gameEvent) {
		events.Add(gameEvent);
	}
}
