// Stand-in for the Chartboost ads plug-in: an interstitial is "shown" (printed).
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

	public class Chartboost
	{
		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("[ad] interstitial shown at " + location);
		}
	}
}
