using UnityEngine;

public class MaterialChanger : MonoBehaviour {

	public Material shieldMaterial;
	
	private Material originalMaterial;

	// Use this for initialization
	void Start () {
		this.originalMaterial = renderer.sharedMaterial;
	}
	
	// Update is called once per frame
	void Update () {
		// Any key press switches between the original and the shield material.
		if (Input.anyKeyDown) {
			if (renderer.sharedMaterial == this.originalMaterial) {
				renderer.sharedMaterial = shieldMaterial;
			} else {
				renderer.sharedMaterial = this.originalMaterial;
			}
		}
	}
}
