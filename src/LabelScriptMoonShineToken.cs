/*
 * Shows the GameController's moonShinesToken count in this object's UILabel each time the object
 * is enabled; the text is not refreshed afterwards.
 */
using UnityEngine;

public class LabelScriptMoonShineToken : MonoBehaviour {

	public GameObject gameControllerGameObject;
	
	private GameController gameController;

	private UILabel moonShineTokenLbl;
	
	// Use this for initialization
	void OnEnable () {
		this.gameController = gameControllerGameObject.GetComponent<GameController>();
		this.moonShineTokenLbl = this.GetComponent<UILabel>();

		int moonShineToken = gameController.moonShinesToken;
		moonShineTokenLbl.text = moonShineToken.ToString();
	}
}
