using UnityEngine;
using System.Collections.Generic;

public class onClickAchievedObjectiveButton : MonoBehaviour 
{
	private GameController gameController;
	
	private List<GameEventReceiver> listeners = new List<GameEventReceiver>();
	
	void OnClick()
	{
		// Sends a separate event to each listener. With an empty list, the click is ignored.
		foreach( GameEventReceiver listener in listeners )
		{
			listener.addEvent( new GameEvent( GameEventType.ObjectivesNextButtonClicked ) );
		}
	}
	
	public void addListener( GameEventReceiver listener )
	{
		// The panel adds itself each time it opens; once is enough.
		if( !listeners.Contains( listener ) )
			listeners.Add( listener );
	}
	
	//end class
}
