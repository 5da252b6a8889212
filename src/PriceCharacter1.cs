/*
 * Each time this object is enabled, it fetches the data manager from the assigned GameObject and
 * deactivates itself if GetIsGirlActive returns true.
 */
using UnityEngine;

public class PriceCharacter1 : MonoBehaviour {

	public GameObject persistentPlayerDataManagerGameObject;
	PersistentPlayerDataManager persistentPlayerDataManager;

	// Use this for initialization
	public void OnEnable () {
		persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		if(persistentPlayerDataManager.GetIsGirlActive())	this.gameObject.SetActive(false);		
	}
}
