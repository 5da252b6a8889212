/*
 * Shows the rating popup's text and turns its three button clicks into calls on the app rater. The
 * buttons queue events through addEvent, and Update handles them once per frame before emptying
 * the queue. Each time the popup is enabled, it finds the buttons by tag and registers itself as
 * their listener.
 */
using UnityEngine;

public class AppRaterPopupController: MonoBehaviour, GameEventReceiver
{
	private RateItNowButtonController rateItNowButtonController;
	private RateItNoThanksButtonController rateItNoThanksButtonController;
	private RateItRemindMeLaterButtonController rateItRemindMeLaterButtonController;
	
	public UILabel titleLabel;
	public UILabel messageLabel;
	
	private AppRater appRater;
	
	/// <summary>
	/// Filled by clicks between frames and drained in Update; addEvent only appends, so several
	/// clicks in one frame are all handled, in order.
	/// </summary>
	System.Collections.Generic.List< GameEvent > events = new System.Collections.Generic.List< GameEvent >();
	
	private string title{ get; set; }
	private string message{ get; set; }
	private string appBundleID{ get; set; }
	
	void Awake()
	{
		// The rate and no-thanks handlers in the app rater hide this popup themselves and save
		// their flag.
		appRater = GameObject.FindGameObjectWithTag( Tags.appRater ).GetComponent< AppRater >();
	}
	
	void OnEnable()
	{
		rateItNowButtonController = GameObject.FindGameObjectWithTag( Tags.rateItNowButton ).GetComponent< RateItNowButtonController >();
		rateItNowButtonController.setListener( this );
		
		rateItNoThanksButtonController = GameObject.FindGameObjectWithTag( Tags.rateItNoThanksButton ).GetComponent< RateItNoThanksButtonController >();
		rateItNoThanksButtonController.setListener( this );
		
		rateItRemindMeLaterButtonController = GameObject.FindGameObjectWithTag( Tags.rateItRemindMeLaterButton ).GetComponent< RateItRemindMeLaterButtonController >();
		rateItRemindMeLaterButtonController.setListener( this );
	}
	
	public void setTitle( string title )
	{
		this.title = title;
		titleLabel.text = title;
	}
	
	public void setMessage( string message )
	{
		this.message = message;
		messageLabel.text = message;
	}
	
	public void setAppBundleID( string appBundleID )
	{
		// Only stored here; it is handed to the app rater when the rate button event is handled.
		this.appBundleID = appBundleID;
	}
	
	void Update()
	{
		// Remind me later only hides the popup: it shows again on a launch past the hours between prompts.
		foreach( GameEvent gameEvent in events )
		{
			if( gameEvent.getType() == GameEventType.RateItButtonPressed )
			{
				appRater.openAppStoreReviewPage( appBundleID );
			}
			else if( gameEvent.getType() == GameEventType.RateItNoThanksButtonPressed )
			{
				appRater.doNotAskForReviewAgain();
			}
			else if( gameEvent.getType() == GameEventType.RateItRemindMeLaterButtonPressed )
			{
				gameObject.SetActive( false );
			}
			//end if
		}
		
		//clear the events for the next update
		events.Clear();
	}
	
	public void addEvent( GameEvent gameEvent )
	{
		events.Add( gameEvent );
	}
	
	//end class
}
