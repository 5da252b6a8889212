/*
 * The game's Facebook session: login, publish permissions and posting, told to its listeners.
 */
using UnityEngine;
using System.Collections.Generic;

public class MountainManFacebookManager : MonoBehaviour {

	private List<GameEventReceiver> eventListeners = new List<GameEventReceiver>();

	public void addEventListener(GameEventReceiver listener) {
		eventListeners.Add(listener);
	}

	public bool isSessionValid() {
		return false;
	}

	public bool hasPublishPermissions() {
		return false;
	}

	public void login() {
	}

	public void post(string message, string pathToImage) {
	}
}
