/*
 * Anything that takes game events. Receivers queue each event and handle it in their next Update.
 */
public interface GameEventReceiver {

	void addEvent(GameEvent gameEvent);
}
