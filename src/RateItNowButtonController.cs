/*
 * Each click queues a rate event on the receiver given to setListener, which must be set
 * beforehand.
 */
using UnityEngine;

public class RateItNowButtonController: MonoBehaviour
{

	private GameEventReceiver listener;
	
	void OnClick()
	{
		listener.addEvent( new GameEvent( GameEventType.RateItButtonPressed ) );
	}
	
	public void setListener( GameEventReceiver listener )
	{
		this.listener = listener;
	}
	
	//end class
}
