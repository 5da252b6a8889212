// Stand-in for the Android Twitter plug-in (a sign-in service): the calls the game makes.
using System.Collections.Generic;

public class TwitterAndroid
{
	static bool loggedIn;

	public static void init(string consumerKey, string consumerSecret, string callbackUrlScheme)
	{
	}

	public static bool isLoggedIn()
	{
		return loggedIn;
	}

	public static void showLoginDialog(bool useExternalBrowser)
	{
		loggedIn = true;
	}

	public static void performRequest(string methodType, string path, Dictionary<string, string> parameters)
	{
	}

	public static void postStatusUpdate(string status, byte[] image)
	{
	}
}
