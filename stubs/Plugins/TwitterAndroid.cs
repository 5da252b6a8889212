// Stand-in for the Android Twitter plug-in (a sign-in service): login succeeds; requests and status
// posts complete while logged in, and each answer comes back through TwitterAndroidManager's events
// a frame later.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TwitterAndroid
{
	/// <summary>
	/// The keys and callback scheme are ignored here, while the real plug-in uses them to sign in.
	/// </summary>
	public static void init(string consumerKey, string consumerSecret, string callbackUrlScheme)
	{
		PluginManager.get<TwitterAndroidManager>();
	}

	public static bool isLoggedIn()
	{
		return PluginManager.get<TwitterAndroidManager>().loggedIn;
	}

	public static void showLoginDialog(bool useExternalBrowser)
	{
		Debug.Log("[twitter] login dialog shown");
		PluginManager.get<TwitterAndroidManager>().login();
	}

	/// <summary>
	/// The parameters are dropped and only the method and path are logged, while the real plug-in
	/// sends them with the request.
	/// </summary>
	public static void performRequest(string methodType, string path, Dictionary<string, string> parameters)
	{
		PluginManager.get<TwitterAndroidManager>().request(methodType + " " + path);
	}

	public static void postStatusUpdate(string status, byte[] image)
	{
		PluginManager.get<TwitterAndroidManager>().request("status \"" + status + "\" with an image of " + image.Length + " bytes");
	}
}

public class TwitterAndroidManager : PluginManager
{
	public static event Action<string> loginSucceededEvent;
	// The stand-in's login never fails.
#pragma warning disable 67
	public static event Action<string> loginFailedEvent;
#pragma warning restore 67
	public static event Action<object> requestDidFinishEvent;
	public static event Action<string> requestDidFailEvent;

	public bool loggedIn;

	public void login()
	{
		answerNextFrame(delegate {
			loggedIn = true;
			Debug.Log("[twitter] logged in");
			if (loginSucceededEvent != null)
				loginSucceededEvent("player");
		});
	}

	public void request(string request)
	{
		answerNextFrame(delegate {
			if (!loggedIn)
			{
				Debug.Log("[twitter] failed, not logged in: " + request);
				if (requestDidFailEvent != null)
					requestDidFailEvent("not logged in");
				return;
			}
			Debug.Log("[twitter] done: " + request);
			if (requestDidFinishEvent != null)
				requestDidFinishEvent(request);
		});
	}
}
