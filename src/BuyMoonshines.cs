/*
 * On click, queues a purchase event carrying amount on the more-coins menu controller, which is
 * found by tag once in Awake.
 */
using UnityEngine;

public class BuyMoonshines : MonoBehaviour {

	public int amount = 2500;
	
	GetMoreCoinsMenuController getMoreCoinsMenuController;
	
	void Awake () {
		getMoreCoinsMenuController = GameObject.FindGameObjectWithTag(Tags.getMoreCoinsMenu).GetComponent<GetMoreCoinsMenuController>();
		
	}

	void OnClick () {
		Debug.Log("Buy button pressed");
		getMoreCoinsMenuController.addEvent(new GameEventBuyMoonshines(amount));
	}
}
