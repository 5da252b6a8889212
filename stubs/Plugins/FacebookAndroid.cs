// Stand-in for the Android Facebook plug-in (a sign-in service): login opens a session and asking
// for publish permissions on an open session grants them; each answer comes back through
// FacebookAndroidManager's events a frame later.
using System;
using UnityEngine;

public enum FacebookSessionLoginBehavior
{
	SUPPRESS_SSO
}

public enum FacebookSessionDefaultAudience
{
	EVERYONE
}

public class FacebookAndroid
{
	public static void init(bool printDebug)
	{
		PluginManager.get<FacebookAndroidManager>();
	}

	public static bool isSessionValid()
	{
		return PluginManager.get<FacebookAndroidManager>().sessionValid;
	}

	public static void setSessionLoginBehavior(FacebookSessionLoginBehavior behavior)
	{
	}

	public static void loginWithReadPermissions(string[] permissions)
	{
		Debug.Log("[facebook] login dialog shown");
		PluginManager.get<FacebookAndroidManager>().login();
	}

	public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience audience)
	{
		PluginManager.get<FacebookAndroidManager>().reauthorize();
	}
}

public class FacebookAndroidManager : PluginManager
{
	public static event Action sessionOpenedEvent;
	// The stand-in's login never fails.
#pragma warning disable 67
	public static event Action<string> loginFailedEvent;
#pragma warning restore 67
	public static event Action reauthorizationSucceededEvent;
	public static event Action<string> reauthorizationFailedEvent;

	public bool sessionValid;
	public bool canPublish;

	public void login()
	{
		answerNextFrame(delegate {
			sessionValid = true;
			Debug.Log("[facebook] session opened");
			if (sessionOpenedEvent != null)
				sessionOpenedEvent();
		});
	}

	public void reauthorize()
	{
		answerNextFrame(delegate {
			canPublish = sessionValid;
			Debug.Log("[facebook] publish permissions " + (canPublish ? "granted" : "refused, no session"));
			if (canPublish && reauthorizationSucceededEvent != null)
				reauthorizationSucceededEvent();
			else if (!canPublish && reauthorizationFailedEvent != null)
				reauthorizationFailedEvent("no session");
		});
	}
}
