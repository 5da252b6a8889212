/*
 * Shows the controller's current distance, truncated to a whole number, in this object's UILabel
 * each time the object is enabled.
 */
using UnityEngine;

public class LabelScriptDistance : MonoBehaviour {

	public GameObject gameControllerGameObject;
	private GameController gameController;
	
	private UILabel distanceLbl;

	void OnEnable() {

		this.gameController = gameControllerGameObject.GetComponent<GameController>();
		this.distanceLbl = this.GetComponent<UILabel>();

		//casting
		int distance = (int)this.gameController.distance;
		this.distanceLbl.text = distance.ToString();
	}
}
