/*
 * Forwards init, session checks, login and reauthorisation for Android straight to static
 * FacebookAndroid calls, while posting goes through Facebook.instance with image bytes read from
 * disk. Publish permission is a local flag that callers set through setHasPublishPermissions
 * rather than something asked of the plugin.
 */
using UnityEngine;

public class MountainManFacebookManagerAndroid : MonoBehaviour, IMountainManFacebookManager {

	bool canPublish = false;

	public MountainManFacebookManagerAndroid () {
	}

	public void init () {
		FacebookAndroid.init(true);
	}

	public bool isSessionValid () {
		return FacebookAndroid.isSessionValid();
	}

	public void login () {
		FacebookAndroid.setSessionLoginBehavior(FacebookSessionLoginBehavior.SUPPRESS_SSO);
		FacebookAndroid.loginWithReadPermissions (new string[]{"email", "user_birthday"});
	}
	
	public void post (string message, string pathToImage, System.Action<string, object> completionHandler) {

		// Loads the whole image synchronously, so a missing or unreadable path throws here, before
		// any post is sent.
		byte[] data = System.IO.File.ReadAllBytes(pathToImage);

		Facebook.instance.postImage(data, message, completionHandler);

	}

	public void reAuthoriseWithPublishPermissions () {
		FacebookAndroid.reauthorizeWithPublishPermissions(new string[]{"publish_actions", "manage_friendlists"}, FacebookSessionDefaultAudience.EVERYONE);
	}

	public bool hasPublishPermissions () {
		return canPublish;
	}

	public void setHasPublishPermissions (bool canPublish) {
		this.canPublish = canPublish;
	}
}
