/*
 * Takes the billing plug-in's answers and hands them to the store's listeners as game events.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Listeners are never removed, and one added twice is kept twice and then gets every event twice.
/// </summary>
public class StoreManagerListenerAndroid : MonoBehaviour, IStoreManagerListener {

	private List<GameEventReceiver> listeners = new List<GameEventReceiver>();

	void OnEnable() {
		GoogleIABManager.billingSupportedEvent += billingSupported;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent += purchaseFailed;
	}

	/// <summary>
	/// The plug-in's events are static, so without these removals they would go on calling this
	/// component after it is disabled or destroyed.
	/// </summary>
	void OnDisable() {
		GoogleIABManager.billingSupportedEvent -= billingSupported;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceeded;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailed;
	}

	public void addListener(GameEventReceiver listener) {
		listeners.Add(listener);
	}

	void billingSupported() {
		notifyListeners(new GameEvent(GameEventType.BillingSupportedEvent));
	}

	void purchaseSucceeded(string productName) {
		notifyListeners(new GameEventPurchaseSucessfulEvent(productName));
	}

	void purchaseFailed(string error, int response) {
		notifyListeners(new GameEventPurchaseFailedEvent(error, response));
	}

	/// <summary>
	/// Every listener gets the same event object, in the order added; calling addListener from
	/// inside addEvent would change the list mid-loop and make the foreach throw.
	/// </summary>
	private void notifyListeners(GameEvent gameEvent) {
		foreach(GameEventReceiver listener in listeners) {
			listener.addEvent(gameEvent);
		}
	}
}
