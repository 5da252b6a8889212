// Stand-in for the Facebook plug-in's Graph client (a sign-in service): posting an image.
using System;

public class Facebook
{
	public static readonly Facebook instance = new Facebook();

	public void postImage(byte[] image, string message, Action<string, object> completionHandler)
	{
		completionHandler(null, "posted " + image.Length + " bytes");
	}
}
