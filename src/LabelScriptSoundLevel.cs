/*
 * Binds a UISlider to the stored sound level. Awake loads the slider value and subscribes
 * valueChanged. Each change sets the volume of every listed audio source and saves the value.
 */
using UnityEngine;

public class LabelScriptSoundLevel : MonoBehaviour {


	public GameObject persistentPlayerDataManagerGameObject;
	
	private PersistentPlayerDataManager persistentPlayerDataManager;

	private UISlider lbl;

	//Audio source in child . . . 
	public AudioSource[] soundSources;

	void Awake () {
		this.persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		
		lbl = this.GetComponent<UISlider>();
		lbl.sliderValue= persistentPlayerDataManager.GetSoundLevel();
		
		
		lbl.onValueChange += valueChanged;
		
	}
	
	private void valueChanged(float val) {
		// With an empty soundSources array, a change only stores and saves the level.
		foreach (AudioSource soundSource in soundSources) {
			soundSource.volume = val;
		}

		this.persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		this.persistentPlayerDataManager.SetSoundLevel(val);
		this.persistentPlayerDataManager.SaveData();
	}

	void Update () {}
}
