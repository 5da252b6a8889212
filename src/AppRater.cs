/*
 * Decides at launch whether to show a rate-this-app popup, and records the user's answer. Awake
 * loads the saved state into a private configuration, and Start runs the check. The check counts
 * the launch and shows the popup through its controller once enough launches and hours have
 * passed, provided the user has neither rated nor declined. The popup's buttons call back into
 * openAppStoreReviewPage or doNotAskForReviewAgain. Both hide the popup and save a flag that
 * blocks any later prompt. Every change is written to disk at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class AppRater: MonoBehaviour
{
	public GameObject appRaterPopupGameObject;
	
	private AppRaterPopupController appRaterPopupController;
	private AppRaterConfiguration appRaterConfiguration = new AppRaterConfiguration();

	void Awake()
	{
		appRaterPopupController = appRaterPopupGameObject.GetComponent< AppRaterPopupController >();
		// Loading must finish before Start, because askForReview reads the launch count and flags
		// from this configuration.
		appRaterConfiguration.load();
	}
	
	void Start()
	{
		askForReview( 3, 24.0f, "Enjoying the game?", "If you like it, please take a moment to rate it. Thanks for your support!", "https://play.google.com/store/apps/details?id=com.example.game" );
	}
	
	/// <summary>
	/// Example with 3 and 24: launches one and two only count up. On launch three the count is 3
	/// and the default last-prompt time lies far back, so the popup shows and the time is saved. A
	/// fourth launch within 24 hours then fails the time test.
	/// </summary>
	public void askForReview( int launchCount, float hoursBetweenPrompts, string title, string message, string appBundleID )
	{
		System.DateTime currentDateTime = System.DateTime.Now;
		TimeSpan timeSpan = currentDateTime.Subtract( appRaterConfiguration.getTimeOfLastPromt() );
		
		// The launch is counted before the comparison, so the current launch is included: with
		// launchCount 3, the third launch already qualifies.
		appRaterConfiguration.incrementNumberOfLaunches();
		
		double timeSinceLastPrompt = timeSpan.TotalHours;
		bool userRequestedToNotBeAskedAgain = appRaterConfiguration.getUserRequestedToNotBeAskedAgain();
		bool userHasAlreadyRatedTheApp = appRaterConfiguration.getUserHasAlreadyRatedTheApp();
		int numberOfLaunches = appRaterConfiguration.getNumberOfLaunches();
		
		if( numberOfLaunches >= launchCount && !userRequestedToNotBeAskedAgain && !userHasAlreadyRatedTheApp && timeSinceLastPrompt >= hoursBetweenPrompts )
		{
			// The prompt time is saved before showing, so dismissing with remind-me-later still
			// holds the next prompt off for hoursBetweenPrompts.
			appRaterConfiguration.setTimeOfLastPrompt( currentDateTime );
			askForReview( title, message, appBundleID );
		}
	}
	
	/// <summary>
	/// Shows the popup without any checks; the overload above supplies the gating.
	/// </summary>
	public void askForReview( string title, string message, string appBundleID )
	{
		appRaterPopupController.setTitle( title );
		appRaterPopupController.setMessage( message );
		appRaterPopupController.setAppBundleID( appBundleID );
		appRaterPopupController.gameObject.SetActive( true );
	}

	public void openAppStoreReviewPage( string appBundleID )
	{
		appRaterPopupController.gameObject.SetActive( false );
		appRaterConfiguration.setUserHasAlreadyRatedTheApp( true );
		Debug.Log( SystemInfo.operatingSystem );
		Application.OpenURL( appBundleID );
	}
	
	public void doNotAskForReviewAgain()
	{
		appRaterPopupController.gameObject.SetActive( false );
		appRaterConfiguration.setUserRequestedToNotBeAskedAgain( true );
	}
	
	private class AppRaterConfiguration
	{
		/// <summary>
		/// Values are boxed and keyed by parameter, and each getter casts back to the type the
		/// constructor and load store, so a value of another type under a key would throw when
		/// read.
		/// </summary>
		private Dictionary< ParameterType, object > config;
		
		/// <summary>
		/// These defaults apply when no saved file exists or it cannot be read: not rated, zero
		/// launches, not declined, and a last-prompt time far enough back that the hours test
		/// passes.
		/// </summary>
		public AppRaterConfiguration()
		{
			Dictionary< ParameterType, object > newConfig = new Dictionary< ParameterType, object >();
			newConfig.Add( ParameterType.TimeOfLastPrompt, new DateTime( 2010, 1, 1 ) );
			newConfig.Add( ParameterType.UserHasAlreadyRatedTheApp, false );
			newConfig.Add( ParameterType.NumberOfLaunches, 0 );
			newConfig.Add( ParameterType.UserRequestedToNotBeAskedAgain, false );
			
			config = newConfig;
		}
		
		public System.DateTime getTimeOfLastPromt()
		{
			return (System.DateTime) config[ ParameterType.TimeOfLastPrompt ];
		}
		
		public void incrementNumberOfLaunches()
		{
			int numberOfLaunches = (int) config[ ParameterType.NumberOfLaunches ];
			numberOfLaunches++;
			config[ ParameterType.NumberOfLaunches ] = numberOfLaunches;
			save();
		}
		
		public int getNumberOfLaunches()
		{
			return (int) config[ ParameterType.NumberOfLaunches ];
		}
		
		public bool getUserRequestedToNotBeAskedAgain()
		{
			return (bool) config[ ParameterType.UserRequestedToNotBeAskedAgain ];
		}
		
		public bool getUserHasAlreadyRatedTheApp()
		{
			return (bool) config[ ParameterType.UserHasAlreadyRatedTheApp ];
		}
		
		public void setTimeOfLastPrompt( DateTime currentDateTime )
		{
			config[ ParameterType.TimeOfLastPrompt ] = currentDateTime;
			save();
		}
		
		public void setUserHasAlreadyRatedTheApp( bool userHasAlreadyRatedTheApp )
		{
			config[ ParameterType.UserHasAlreadyRatedTheApp ] = userHasAlreadyRatedTheApp;
			save();
		}
		
		public void setUserRequestedToNotBeAskedAgain( bool userRequestedToNotBeAskedAgain )
		{
			config[ ParameterType.UserRequestedToNotBeAskedAgain ] = userRequestedToNotBeAskedAgain;
			save();
		}
		
		//load and save from file
		public void load()
		{
			//load the rating prompt state from disk
			if( System.IO.File.Exists( Config.APP_RATER_CONFIG_FILE ) )
			{
				System.IO.BinaryReader reader = null;
				try
				{
					// Fields are read in the same order and widths that save writes them: a 64-bit
					// encoded time, a bool, a 32-bit count, a bool.
					reader = new System.IO.BinaryReader( System.IO.File.Open( Config.APP_RATER_CONFIG_FILE, System.IO.FileMode.Open ) );
					System.DateTime timeOfLastPrompt = System.DateTime.FromBinary( reader.ReadInt64() );
					bool userHasAlreadyRatedTheApp = reader.ReadBoolean();
					int numberOfLaunches = reader.ReadInt32();
					bool userRequestedToNotBeAskedAgain = reader.ReadBoolean();
					
					// The config changes only after all four reads succeed, so a truncated file
					// leaves every default in place rather than a mix.
					config[ ParameterType.TimeOfLastPrompt ] = timeOfLastPrompt;
					config[ ParameterType.UserHasAlreadyRatedTheApp ] = userHasAlreadyRatedTheApp;
					config[ ParameterType.NumberOfLaunches ] = numberOfLaunches;
					config[ ParameterType.UserRequestedToNotBeAskedAgain ] = userRequestedToNotBeAskedAgain;
				}
				catch( Exception )
				{
					//unreadable file: keep the defaults
				}
				finally
				{
					if( reader != null )
					{
						reader.Close();
					}
				}
			}
			//end if
		}
	
		//saves the rating prompt state to disk
		public void save()
		{
			// Create replaces any existing file, so each save rewrites the whole state.
			System.IO.BinaryWriter writer = new System.IO.BinaryWriter( System.IO.File.Create( Config.APP_RATER_CONFIG_FILE ) );
			writer.Write( ((System.DateTime) config[ ParameterType.TimeOfLastPrompt ]).ToBinary() );
			writer.Write( (bool) config[ ParameterType.UserHasAlreadyRatedTheApp ] );
			writer.Write( (int) config[ ParameterType.NumberOfLaunches ] );
			writer.Write( (bool) config[ ParameterType.UserRequestedToNotBeAskedAgain ] );
			writer.Close();
		}

		private enum ParameterType
		{
			TimeOfLastPrompt,
			UserHasAlreadyRatedTheApp,
			NumberOfLaunches,
			UserRequestedToNotBeAskedAgain
		}
		
		//end class
	}
}
