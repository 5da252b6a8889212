/*
 * The store's answer to a purchase that went through, naming the product bought.
 */
public class GameEventPurchaseSucessfulEvent : GameEvent, IStoreManagerTransaction {

	private string productName;

	public GameEventPurchaseSucessfulEvent(string productName) : base(GameEventType.PurchaseSuccessfulEvent) {
		this.productName = productName;
	}

	public string getProductName() {
		return productName;
	}
}
