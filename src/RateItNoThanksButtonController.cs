/*
 * Each click queues a no-thanks event on the receiver given to setListener, which must run first;
 * the popup does this in OnEnable.
 */
using UnityEngine;

public class RateItNoThanksButtonController: MonoBehaviour
{
	
	private GameEventReceiver listener;	
	//end variables
	
	void OnClick()
	{
		listener.addEvent( new GameEvent( GameEventType.RateItNoThanksButtonPressed ) );
	}
	
	public void setListener( GameEventReceiver listener )
	{
		this.listener = listener;
	}
	
	//end class
}
