/*
 * Each click queues a fresh tweet-score event on every receiver added through addListener; a
 * receiver added twice gets two events per click.
 */
using UnityEngine;
using System.Collections.Generic;

public class TweetScore : MonoBehaviour 
{
	public List<GameEventReceiver> listeners = new List<GameEventReceiver>();


	
	void Start () 
	{
	}
	
	void OnClick()
	{
		notifyListeners();
	}
	
	void Update()
	{
	}
	

	
	private void notifyListeners()
	{
		foreach( GameEventReceiver listener in listeners )
		{
			listener.addEvent( new GameEvent(GameEventType.TwitScoreButtonPressed));
		}
	}
	
	public void addListener( GameEventReceiver listener )
	{
		listeners.Add( listener );
	}
	
	//end class
}
