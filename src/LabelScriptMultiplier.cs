/*
 * Shows the stored multiplier followed by "X" in this object's UILabel, so 2 becomes "2X".
 * UpdateText refreshes the text, and it needs OnEnable to have resolved the manager first.
 */
using UnityEngine;

public class LabelScriptMultiplier : MonoBehaviour {

	public GameObject persistentPlayerDataManagerGameObject;
	private PersistentPlayerDataManager persistentPlayerDataManager;

	void OnEnable () {
		this.persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		this.UpdateText();

	}

	public void UpdateText() {
		UILabel lbl = this.GetComponent<UILabel>();
		lbl.text = this.persistentPlayerDataManager.GetMultiplier().ToString() + "X";
	}
}
