/*
 * Applies the stored sound and music levels to the listed audio sources, and shows the stored
 * levels and the tutorial setting in the options menu. Awake sets the volumes and loads the filled
 * and empty thumb textures. OnEnable, which SetTutorial also calls, finds the sliders and the
 * ON/OFF markers by tag and refreshes them from the stored data.
 */
using UnityEngine;

public class OptionsMenuController : MonoBehaviour {
		
		//References
		public AudioSource[] sounds;
		public AudioSource[] musics;
		
		private PersistentPlayerDataManager persistentPlayerDataManager;
		private UISlider musicSlider;
		private UISlider soundSlider;
		private UITexture tutorialOffTexture;
		private UITexture tutorialOnTexture;
		
		private Texture onTexture;
		private Texture offTexture;
		
		void Awake(){
			
			// Awake runs before this object's first OnEnable, so the manager is set by the time
			// OnEnable reads it.
			persistentPlayerDataManager = GameObject.FindGameObjectWithTag(Tags.persistentPlayerDataManager).GetComponent<PersistentPlayerDataManager>();
			
			foreach(AudioSource a in sounds){
				a.volume = persistentPlayerDataManager.GetSoundLevel();
			}
			foreach(AudioSource a in musics){
				a.volume = persistentPlayerDataManager.GetMusicLevel();
			}	
			
			onTexture = Resources.Load("slider thumb") as Texture;
        	offTexture = Resources.Load("slider thumb empty") as Texture;
			
		}
		
		void OnEnable(){
			
			musicSlider = GameObject.FindGameObjectWithTag(Tags.sliderMusic).GetComponent<UISlider>();
			soundSlider = GameObject.FindGameObjectWithTag(Tags.sliderSound).GetComponent<UISlider>();
			
			musicSlider.sliderValue = persistentPlayerDataManager.GetMusicLevel();
			soundSlider.sliderValue = persistentPlayerDataManager.GetSoundLevel();
			
			
			tutorialOnTexture = GameObject.FindGameObjectWithTag(Tags.ON).GetComponent<UITexture>();
			tutorialOffTexture = GameObject.FindGameObjectWithTag(Tags.OFF).GetComponent<UITexture>();
			
			// The filled texture goes on whichever marker matches the flag, and the empty one goes
			// on the other.
			if(persistentPlayerDataManager.getIsTutorial()){
				tutorialOnTexture.mainTexture = onTexture;
				tutorialOffTexture.mainTexture = offTexture;
			}else{
				tutorialOnTexture.mainTexture = offTexture;
				tutorialOffTexture.mainTexture = onTexture;
			}
			
		}
		
		public void SetTutorial(bool isTutorial){
			persistentPlayerDataManager.setIsTutorial(isTutorial);
			// Redraws the ON and OFF markers from the new flag.
			OnEnable();
		}
		
}
