/*
 * Takes the billing plug-in's answers and hands them to the store's listeners as game events.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreManagerListenerAndroid : MonoBehaviour, IStoreManagerListener {

	private List<GameEventReceiver> listeners = new List<GameEventReceiver>();

	public void addListener(GameEventReceiver listener) {
		listeners.Add(listener);
	}
}
