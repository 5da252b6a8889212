/*
 * Contract for Facebook session, login, publish-permission and posting operations; post reports
 * its outcome through a handler, where Object is System.Object.
 */
using System;

public interface IMountainManFacebookManager {

	void init ();
	bool isSessionValid();
	void login();
	void reAuthoriseWithPublishPermissions();
	void post(String message, String pathToImage, Action<String, Object> completionHandler);
	bool hasPublishPermissions();
	void setHasPublishPermissions(bool canPublish);
}
