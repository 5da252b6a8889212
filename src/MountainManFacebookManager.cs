/*
 * The game's Facebook session: login, publish permissions and posting, told to its listeners.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Wraps the IMountainManFacebookManager component on the same GameObject, passing login,
/// permission checks and posts straight to it. The static Android plugin events are subscribed only
/// while the component is enabled. Each outcome becomes a fresh GameEvent added to every registered
/// listener. Opening a session at once asks for publish permissions, and the reauthorization result
/// is stored back on the wrapped manager. Awake fetches the component before Start calls init.
/// </summary>
public class MountainManFacebookManager : MonoBehaviour {

	private IMountainManFacebookManager facebook;
	private List<GameEventReceiver> eventListeners = new List<GameEventReceiver>();

	void OnEnable() {
		FacebookAndroidManager.sessionOpenedEvent += sessionOpened;
		FacebookAndroidManager.loginFailedEvent += loginFailed;
		FacebookAndroidManager.reauthorizationSucceededEvent += reauthorizationSucceeded;
		FacebookAndroidManager.reauthorizationFailedEvent += reauthorizationFailed;
	}

	void OnDisable() {
		FacebookAndroidManager.sessionOpenedEvent -= sessionOpened;
		FacebookAndroidManager.loginFailedEvent -= loginFailed;
		FacebookAndroidManager.reauthorizationSucceededEvent -= reauthorizationSucceeded;
		FacebookAndroidManager.reauthorizationFailedEvent -= reauthorizationFailed;
	}

	void Awake() {
		// Every forwarding method and Start's init need this component on the same GameObject.
		facebook = GetComponent<MountainManFacebookManagerAndroid>();
	}

	void Start() {
		facebook.init();
	}

	public void addEventListener(GameEventReceiver listener) {
		eventListeners.Add(listener);
	}

	public bool isSessionValid() {
		return facebook.isSessionValid();
	}

	public bool hasPublishPermissions() {
		return facebook.hasPublishPermissions();
	}

	public void login() {
		facebook.login();
	}

	public void post(string message, string pathToImage) {
		facebook.post(message, pathToImage, postCompleted);
	}

	/// <summary>
	/// Only a null error counts as a successful post; any error string reports a failure.
	/// </summary>
	void postCompleted(string error, object result) {
		notifyListeners(error == null ? GameEventType.FacebookImageSuccessfullyPosted : GameEventType.FacebookImagePostFailed);
	}

	void sessionOpened() {
		notifyListeners(GameEventType.FacebookSessionOpened);
		// The menu posts only with publish permissions, so they are asked for as soon as the
		// session opens; the player's next press posts.
		facebook.reAuthoriseWithPublishPermissions();
	}

	void loginFailed(string error) {
		notifyListeners(GameEventType.FacebookLoginFailedEvent);
	}

	void reauthorizationSucceeded() {
		facebook.setHasPublishPermissions(true);
	}

	void reauthorizationFailed(string error) {
		facebook.setHasPublishPermissions(false);
	}

	private void notifyListeners(GameEventType type) {
		// Each listener receives its own new GameEvent instance.
		foreach(GameEventReceiver listener in eventListeners) {
			listener.addEvent(new GameEvent(type));
		}
	}
}
