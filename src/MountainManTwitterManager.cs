/*
 * The game's Twitter session: takes login, request and post events and tells its listeners how
 * they went.
 */
using UnityEngine;
using System.Collections.Generic;

public class MountainManTwitterManager : MonoBehaviour, GameEventReceiver {

	public TwitterState twitterState;

	private List<GameEventReceiver> eventListeners = new List<GameEventReceiver>();

	public void addEventListener(GameEventReceiver listener) {
		eventListeners.Add(listener);
	}

	public bool isLogedIn() {
		return twitterState == TwitterState.LoggedIn;
	}

	public void addEvent(GameEvent gameEvent) {
	}
}
