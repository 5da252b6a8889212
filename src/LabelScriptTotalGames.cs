/*
 * Writes the stored total games count into this object's UILabel whenever the object is enabled,
 * so the text shows the value from enable time only.
 */
using UnityEngine;

public class LabelScriptTotalGames : MonoBehaviour {

	public GameObject persistentPlayerDataManagerGameObject;

	private PersistentPlayerDataManager persistentPlayerDataManager;
	
	// Use this for initialization
	void OnEnable () {
		this.persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		
		UILabel lbl = this.GetComponent<UILabel>();
		lbl.text = this.persistentPlayerDataManager.GetTotalGames().ToString();
	}
}
