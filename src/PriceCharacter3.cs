/*
 * On every enable, deactivates this object when the assigned manager's GetIsBigFootActive returns
 * true.
 */
using UnityEngine;

public class PriceCharacter3 : MonoBehaviour {

	public PersistentPlayerDataManager persistentPlayerDataManager;

	// Use this for initialization
	public void OnEnable () {

		if(persistentPlayerDataManager.GetIsBigFootActive()) this.gameObject.SetActive(false);
		
	}
}
