// Stand-in for the Chartboost ads plug-in: an interstitial is "shown" (printed) and closes a frame
// later, told through didCloseInterstitial.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");

		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class Chartboost : PluginManager
	{
		public static event Action<CBLocation> didCloseInterstitial;
		// The stand-in's ad always loads and is never clicked.
#pragma warning disable 67
		public static event Action<CBLocation> didClickInterstitial;
		public static event Action<CBLocation> didFailToLoadInterstitial;
#pragma warning restore 67

		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("[ad] interstitial shown at " + location);
			get<Chartboost>().answerNextFrame(delegate {
				Debug.Log("[ad] interstitial closed");
				if (didCloseInterstitial != null)
					didCloseInterstitial(location);
			});
		}
	}
}
