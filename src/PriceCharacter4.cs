/*
 * On every enable, deactivates this object when the assigned manager's GetIsTeenagerActive returns
 * true.
 */
using UnityEngine;

public class PriceCharacter4 : MonoBehaviour {

	public PersistentPlayerDataManager persistentPlayerDataManager;

	// Use this for initialization
	public void OnEnable () {
		
		if(persistentPlayerDataManager.GetIsTeenagerActive()) this.gameObject.SetActive(false);
	}
}
