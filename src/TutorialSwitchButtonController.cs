using UnityEngine;

/// <summary>
/// The ON or OFF marker of the options screen: a click turns the tutorial on or off.
/// </summary>
public class TutorialSwitchButtonController: MonoBehaviour
{
	public GameObject optionsMenuGameObject;
	public bool isTutorial;
	
	void OnClick()
	{
		optionsMenuGameObject.GetComponent< OptionsMenuController >().SetTutorial( isTutorial );
	}
	
	//end class
}
