/*
 * Steps a jar image as moonshines are added one unit at a time. Every 100th unit plays a sound and
 * shows the bonus panel, and 100, 200 and 300 switch to fuller images. At 400 it wraps the counter
 * to 0 and restores the empty image two seconds later.
 */
using UnityEngine;

public class MoonshineJarController : MonoBehaviour {

	public Texture[] imageArray;
	public GameObject megaMoonshineIncreaseSoundSource;
	private int insideCounter = 0;
	private UITexture uiTexture;
	public GameObject MoonshineJarFullBonusFlyingPanel;
	
	void Awake() {
		uiTexture = GetComponent<UITexture>();
	}
	
	public void UpdateMoonshineJar(int moons) {
		for(int i = 0; i < moons; i++) {
			insideCounter++;
			if(insideCounter > 0 & insideCounter % 100 == 0) {
				megaMoonshineIncreaseSoundSource.audio.Play();
			}
			switch(insideCounter) {
				case 100: {			
					uiTexture.mainTexture = imageArray[1];
					MoonshineJarFullBonusFlyingPanel.SetActive(true);
					break;
				}
				case 200: {
					uiTexture.mainTexture = imageArray[2];
					MoonshineJarFullBonusFlyingPanel.SetActive(true);
					break;
				}
				case 300: {
					uiTexture.mainTexture = imageArray[3];
					MoonshineJarFullBonusFlyingPanel.SetActive(true);
					break;
				}
				case 400: {
					uiTexture.mainTexture = imageArray[4];
					insideCounter = 0;
					Invoke("SetTextureToState0", 2.0f) ;
					MoonshineJarFullBonusFlyingPanel.SetActive(true);
					break;
				}
			}
		}
	}
	
	private void SetTextureToState0() {
		uiTexture.mainTexture = imageArray[0];
	}
	
	public void Reset(int moonshines) {
		uiTexture.mainTexture = imageArray[0];
		// A counter set above 400 matches no switch case, so the image stops changing while the
		// sound still plays at 500, 600 and so on.
		insideCounter = moonshines;
	}

}
