/*
 * A status update with an image, posted by the Twitter manager once logged in.
 */
public class GameEventTwitterPostImageRequest : GameEvent {

	public string message;
	public string pathToImage;

	public GameEventTwitterPostImageRequest(string message, string pathToImage) : base(GameEventType.TwitterPostImageRequest) {
		this.message = message;
		this.pathToImage = pathToImage;
	}
}
