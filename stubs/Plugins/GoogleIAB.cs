// Stand-in for the Android in-app billing plug-in: billing is supported, and a purchase answers
// unpaid (failed) unless a test has set paid; answers come back through GoogleIABManager's events
// a frame later.
using System;
using UnityEngine;

public class GoogleIAB
{
	// Only the tests set purchases to paid (Stubs lets the Tests assembly see it, nothing else).
	internal static bool paid;

	public static void init(string publicKey)
	{
		PluginManager.get<GoogleIABManager>().billingSupported();
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("[billing] purchase of " + sku + " asked");
		PluginManager.get<GoogleIABManager>().purchase(sku);
	}

	public static void queryInventory(string[] skus)
	{
	}

	public static void consumeProduct(string sku)
	{
		Debug.Log("[billing] " + sku + " consumed");
	}
}

public class GoogleIABManager : PluginManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;

	public void billingSupported()
	{
		answerNextFrame(delegate {
			if (billingSupportedEvent != null)
				billingSupportedEvent();
		});
	}

	public void purchase(string sku)
	{
		bool paid = GoogleIAB.paid;
		answerNextFrame(delegate {
			Debug.Log("[billing] purchase of " + sku + (paid ? " paid" : " not paid"));
			if (paid && purchaseSucceededEvent != null)
				purchaseSucceededEvent(sku);
			// 1: the user left without paying.
			else if (!paid && purchaseFailedEvent != null)
				purchaseFailedEvent("not paid", 1);
		});
	}
}
