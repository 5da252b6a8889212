using UnityEngine;

public class FollowUsOnTwitter : MonoBehaviour {

	public GetMoreCoinsMenuController getMoreCoinsMenuController;

	void OnClick()
	{
		// This sends the Twitter follow event to the coins menu.
		getMoreCoinsMenuController.addEvent(new GameEvent (GameEventType.GetMoreCoinsMenuFollowUsOnTwitterButtonPressed));
	}
}
