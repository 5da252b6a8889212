/*
 * Binds a UISlider to the stored music level. Awake sets the slider from storage and subscribes
 * valueChanged. Each change is applied to both the menu and running audio sources and is saved
 * immediately.
 */
using UnityEngine;

public class LabelScriptMusicLevel : MonoBehaviour {

	public GameObject persistentPlayerDataManagerGameObject;
	
	private PersistentPlayerDataManager persistentPlayerDataManager;

	private UISlider lbl;

	//En el caso de Running y Menu hay varios audio source
	public AudioSource menuAudioSource;
	public AudioSource runningAudioSource;


	void Awake () {
		this.persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();

		lbl = this.GetComponent<UISlider>();
		lbl.sliderValue= persistentPlayerDataManager.GetMusicLevel();


		lbl.onValueChange += valueChanged;

	}

	/// <summary>
	/// Both audio sources must be assigned, since every change sets the volume on each of them.
	/// </summary>
	private void valueChanged(float val) {

		this.menuAudioSource.volume = val;
		this.runningAudioSource.volume = val;
		
		this.persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		this.persistentPlayerDataManager.SetMusicLevel(val);
		this.persistentPlayerDataManager.SaveData();
	}
}
