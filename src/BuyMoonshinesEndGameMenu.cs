/*
 * On click, queues a purchase event carrying amount on the end-game more-coins controller, which
 * is looked up by tag again on every enable.
 */
using UnityEngine;

public class BuyMoonshinesEndGameMenu : MonoBehaviour {
	
	public int amount = 2500;
	
	GetMoreCoinsEndGameMenuController getMoreCoinsMenuController;
	
	void OnEnable () {
		getMoreCoinsMenuController = GameObject.FindGameObjectWithTag(Tags.getMoreCoinsEndGameMenu).GetComponent<GetMoreCoinsEndGameMenuController>();
	}
	
	void OnClick () {
		Debug.Log("Buy button pressed");
		getMoreCoinsMenuController.addEvent(new GameEventBuyMoonshines(amount));
	}
}
