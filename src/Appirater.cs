/*
 * Calls a statically linked native init routine on every platform except the macOS editor.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class Appirater
{

	[DllImport ("__Internal")]
	private static extern float _init ();
	
	
	public static void init ()
	{
		if (Application.platform != RuntimePlatform.OSXEditor)
		{
			_init ();
		}
	}
}
