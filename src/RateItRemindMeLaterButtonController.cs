/*
 * Each click queues a remind-me-later event on the receiver given to setListener, which must be
 * set before any click.
 */
using UnityEngine;

public class RateItRemindMeLaterButtonController: MonoBehaviour
{
	
	private GameEventReceiver listener;	
	//end variables
	
	void OnClick()
	{
		listener.addEvent( new GameEvent( GameEventType.RateItRemindMeLaterButtonPressed ) );
	}
	
	
	public void setListener( GameEventReceiver listener )
	{
		this.listener = listener;
	}
	
	//end class
}
