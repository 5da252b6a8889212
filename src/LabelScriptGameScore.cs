using UnityEngine;

public class LabelScriptGameScore : MonoBehaviour {

	public GameObject gameControllerGameObject;

	private GameController gameController;
	
	private UILabel scoreLbl;

	/// <summary>
	/// Shows the current run score, truncated to an integer each time the label is enabled.
	/// </summary>
	void OnEnable () {
		this.gameController = gameControllerGameObject.GetComponent<GameController>();
		this.scoreLbl = this.GetComponent<UILabel>();

		int score = (int)this.gameController.scoreValue;
		//esto es publico por el scoreValue si se resetea aca tambien se resetea ahi, tenemos que dejar pasar valores.
		this.scoreLbl.text = score.ToString();
	}
}
