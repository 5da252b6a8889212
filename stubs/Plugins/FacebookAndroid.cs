// Stand-in for the Android Facebook plug-in (a sign-in service): the calls the game makes.
using UnityEngine;

public enum FacebookSessionLoginBehavior
{
	SSO_WITH_FALLBACK,
	SUPPRESS_SSO
}

public enum FacebookSessionDefaultAudience
{
	NONE,
	ONLY_ME,
	FRIENDS,
	EVERYONE
}

public class FacebookAndroid
{
	static bool sessionValid;

	public static void init(bool printDebug)
	{
	}

	public static bool isSessionValid()
	{
		return sessionValid;
	}

	public static void setSessionLoginBehavior(FacebookSessionLoginBehavior behavior)
	{
	}

	public static void loginWithReadPermissions(string[] permissions)
	{
		sessionValid = true;
	}

	public static void reauthorizeWithPublishPermissions(string[] permissions, FacebookSessionDefaultAudience audience)
	{
	}
}
