/*
 * Finds the game controller by tag in Awake, then queues a remove-ads event on it for each click.
 */
using UnityEngine;

public class RemoveAdsYesButtonController: MonoBehaviour
{
	private GameController gameController;
	
	void Awake()
	{
		gameController = GameObject.FindGameObjectWithTag( Tags.gameController ).GetComponent< GameController >();
	}
	
	void OnClick()
	{
		gameController.addEvent(new GameEvent( GameEventType.RemoveAdsButtonPressed ));
	}
	
	//end class
}
