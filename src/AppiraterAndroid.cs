/*
 * Fetches the current player activity and, on that activity's UI thread, calls the Java class's
 * static appLaunched with it; this is skipped in the macOS editor.
 */
using UnityEngine;

public class AppiraterAndroid 
{
	private static AndroidJavaObject playerActivityContext = null;
	private static AndroidJavaRunnable ah;
	
	public static void init ()
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
			using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            	// Kept in a static field so the runnable can pass it later.
            	playerActivityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
        	}
			
			// Need the Runnable wrapper
			playerActivityContext.Call( "runOnUiThread", new AndroidJavaRunnable( () => {
				
				using (AndroidJavaClass jc = new AndroidJavaClass("com.sbstrm.appirater.Appirater"))
				{
				    if (jc != null)
				    {
				        jc.CallStatic("appLaunched", playerActivityContext);
				    }
				}
			}));
		}
	}
}
