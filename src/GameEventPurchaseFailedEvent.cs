/*
 * The store's answer to a purchase that did not go through. response is the billing response
 * code (7: the item is already owned).
 */
public class GameEventPurchaseFailedEvent : GameEvent {

	public string error;
	public int response;

	public GameEventPurchaseFailedEvent(string error, int response) : base(GameEventType.PurchaseFailedEvent) {
		this.error = error;
		this.response = response;
	}
}
