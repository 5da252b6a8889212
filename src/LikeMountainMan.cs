/*
 * Each click queues a post-to-Facebook button event on the more-coins menu controller assigned in
 * the inspector.
 */
using UnityEngine;

public class LikeMountainMan : MonoBehaviour {

	public GetMoreCoinsMenuController getMoreCoinsMenuController;

		
	void Start () {
	
	}
	
	void OnClick()
	{
		getMoreCoinsMenuController.addEvent(new GameEvent (GameEventType.GetMoreCoinsMenuPostToFacebookButtonPressed));
	}
	
	
}
