/*
 * An event passed between game objects; subclasses carry the data of their event type.
 */
public class GameEvent {

	private GameEventType type;

	public GameEvent(GameEventType type) {
		this.type = type;
	}

	public GameEventType getType() {
		return type;
	}
}
