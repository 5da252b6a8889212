using System.Collections.Generic;

/*
 * A request to the Twitter API, performed by the Twitter manager once logged in.
 */
public class GameEventTwitterRequest : GameEvent {

	public string httpMethod;
	public string url;
	public Dictionary<string, string> parameters;

	public GameEventTwitterRequest(string httpMethod, string url, Dictionary<string, string> parameters) : base(GameEventType.TwitterRequest) {
		this.httpMethod = httpMethod;
		this.url = url;
		this.parameters = parameters;
	}
}
