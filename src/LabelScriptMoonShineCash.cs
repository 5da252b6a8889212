/*
 * Shows the stored moonshine cash in this object's UILabel on enable. UpdateMoonshineCash can
 * refresh it later, but only after OnEnable has cached the label and manager.
 */
using UnityEngine;

public class LabelScriptMoonShineCash : MonoBehaviour {

	public GameObject persistentPlayerDataManagerGameObject;
	
	private PersistentPlayerDataManager persistentPlayerDataManager;

	private UILabel lbl;

	void OnEnable () {
		this.persistentPlayerDataManager = this.persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		this.lbl = this.GetComponent<UILabel>();
		this.UpdateMoonshineCash();
	}

	public void UpdateMoonshineCash() {
		lbl.text = this.persistentPlayerDataManager.GetMoonShineCash().ToString();
	}


}
