/*
 * A buy button's request for a moonshine pack of the given amount.
 */
public class GameEventBuyMoonshines : GameEvent {

	private int amount;

	public GameEventBuyMoonshines(int amount) : base(GameEventType.BuyMoonshinesRequest) {
		this.amount = amount;
	}

	public int getAmount() {
		return amount;
	}
}
