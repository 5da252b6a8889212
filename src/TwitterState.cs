/*
 * Where the Twitter manager's session stands.
 */
public enum TwitterState
{
	LoggedOut,
	LoggingIn,
	LoggedIn
}
