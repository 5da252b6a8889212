/*
 * The game's Twitter session: takes login, request and post events and tells its listeners how
 * they went.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Queues incoming GameEvents in addEvent and handles them in the next Update, passing login,
/// API-request and image-post requests to the Android Twitter wrapper that Start creates. Plugin
/// callbacks, subscribed only while the component is enabled, update twitterState and give each
/// listener a fresh GameEvent. twitterState is set from the plugin at Start, becomes LoggingIn when
/// a login is requested, and becomes LoggedIn or LoggedOut when the callback arrives.
/// </summary>
public class MountainManTwitterManager : MonoBehaviour, GameEventReceiver {

	public TwitterState twitterState;

	private IMountainManTwitterManager twitter;
	private List<GameEventReceiver> eventListeners = new List<GameEventReceiver>();
	private List<GameEvent> events = new List<GameEvent>();

	/// <summary>
	/// These are subscribed before Start creates the wrapper, which does no harm because the
	/// handlers only touch twitterState and the listeners.
	/// </summary>
	void OnEnable() {
		TwitterAndroidManager.loginSucceededEvent += loginSucceeded;
		TwitterAndroidManager.loginFailedEvent += loginFailed;
		TwitterAndroidManager.requestDidFinishEvent += requestDidFinish;
		TwitterAndroidManager.requestDidFailEvent += requestDidFail;
	}

	void OnDisable() {
		TwitterAndroidManager.loginSucceededEvent -= loginSucceeded;
		TwitterAndroidManager.loginFailedEvent -= loginFailed;
		TwitterAndroidManager.requestDidFinishEvent -= requestDidFinish;
		TwitterAndroidManager.requestDidFailEvent -= requestDidFail;
	}

	void Start() {
		twitter = new MountainManTwitterManagerAndroid();
		twitter.init("YOUR_TWITTER_CONSUMER_KEY", "YOUR_TWITTER_CONSUMER_SECRET", "YOUR_CALLBACK_URL_SCHEME");	// put your keys here
		twitterState = twitter.isLoggedIn() ? TwitterState.LoggedIn : TwitterState.LoggedOut;
	}

	void Update() {
		// Everything queued since the last frame is handled in one pass, then cleared. Event types
		// not matched below are dropped without effect.
		foreach(GameEvent gameEvent in events) {
			switch(gameEvent.getType()) {
				case GameEventType.TwitterLoginRequested: {
					twitterState = TwitterState.LoggingIn;
					twitter.showLoginDialog();
					break;
				}
				case GameEventType.TwitterRequest: {
					// The cast requires every TwitterRequest event to be a
					// GameEventTwitterRequest; any other class raises InvalidCastException here.
					GameEventTwitterRequest request = (GameEventTwitterRequest)gameEvent;
					twitter.performRequest(request.httpMethod, request.url, request.parameters);
					break;
				}
				case GameEventType.TwitterPostImageRequest: {
					GameEventTwitterPostImageRequest post = (GameEventTwitterPostImageRequest)gameEvent;
					twitter.postStatusUpdate(post.message, post.pathToImage);
					break;
				}
			}
		}
		events.Clear();
	}

	public void addEventListener(GameEventReceiver listener) {
		eventListeners.Add(listener);
	}

	public bool isLogedIn() {
		// LoggingIn counts as not logged in, so this is true only after a login-success callback
		// or a logged-in session found at Start.
		return twitterState == TwitterState.LoggedIn;
	}

	public void addEvent(GameEvent gameEvent) {
		events.Add(gameEvent);
	}

	void loginSucceeded(string userName) {
		twitterState = TwitterState.LoggedIn;
		notifyListeners(GameEventType.TwitterLoginSucceeded);
	}

	void loginFailed(string error) {
		twitterState = TwitterState.LoggedOut;
		notifyListeners(GameEventType.TwitterLoginFailed);
	}

	void requestDidFinish(object result) {
		notifyListeners(GameEventType.TwitterRequestDidFinishEvent);
	}

	void requestDidFail(string error) {
		notifyListeners(GameEventType.TwitterRequestDidFailEvent);
	}

	private void notifyListeners(GameEventType type) {
		foreach(GameEventReceiver listener in eventListeners) {
			listener.addEvent(new GameEvent(type));
		}
	}
}
