/*
 * Parents this object under the object tagged playerController: found in Awake, attached in Start.
 */
using UnityEngine;

public class MakeCharacterChild : MonoBehaviour {
	
	private GameObject parentGameObject;

	void Awake () 
	{
		this.parentGameObject=GameObject.FindGameObjectWithTag(Tags.playerController);
	}

	void Start () 
	{
		this.transform.parent=this.parentGameObject.transform;
	}
}
