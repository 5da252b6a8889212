// Stand-in for the Facebook plug-in's Graph client (a sign-in service): posting an image, which
// goes through with publish permissions; the completion handler gets (error, result) a frame later.
using System;
using UnityEngine;

public class Facebook
{
	public static readonly Facebook instance = new Facebook();

	public void postImage(byte[] image, string message, Action<string, object> completionHandler)
	{
		FacebookAndroidManager manager = PluginManager.get<FacebookAndroidManager>();
		manager.answerNextFrame(delegate {
			if (!manager.canPublish)
			{
				Debug.Log("[facebook] post refused, no publish permissions");
				completionHandler("no publish permissions", null);
				return;
			}
			Debug.Log("[facebook] posted \"" + message + "\" with an image of " + image.Length + " bytes");
			completionHandler(null, "posted");
		});
	}
}
