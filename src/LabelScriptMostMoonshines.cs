/*
 * Writes the stored most-moonshines value into this object's UILabel whenever the object is
 * enabled, so the text shows the value from enable time only.
 */
using UnityEngine;

public class LabelScriptMostMoonshines : MonoBehaviour {

	public GameObject persistentPlayerDataManagerGameObject;
	
	private PersistentPlayerDataManager persistentPlayerDataManager;
	
	// Use this for initialization
	void OnEnable () {
		this.persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();

		UILabel lbl = this.GetComponent<UILabel>();
		lbl.text = persistentPlayerDataManager.GetMostMoonShines().ToString();
	}
}
