/*
 * Each time this object is enabled, it fetches the data manager from the assigned GameObject and
 * deactivates itself if GetIsGrannyActive returns true.
 */
using UnityEngine;

public class PriceCharacter2 : MonoBehaviour {

	public GameObject persistentPlayerDataManagerGameObject;
	PersistentPlayerDataManager persistentPlayerDataManager;

	// Use this for initialization
	public void OnEnable () {
		persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		if(persistentPlayerDataManager.GetIsGrannyActive())	this.gameObject.SetActive(false);
		
	}
}
