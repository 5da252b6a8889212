/*
 * Makes character 0 the default when its button is clicked and marks it as the active one.
 * OnEnable caches the status labels and shows this character as active only if 0 is already the
 * saved default. OnClick saves 0 with no price or check.
 */
using UnityEngine;

public class UpgradeCharacter0 : MonoBehaviour
{
	
	public GameObject character0InformationGameObject;
	private UILabel character0Information;
	public GameObject character1InformationGameObject;
	private UILabel character1Information;
	public GameObject character2InformationGameObject;
	private UILabel character2Information;
	public GameObject character3InformationGameObject;
	private UILabel character3Information;
	/// <summary>
	/// This label is assigned in the inspector; the other four are fetched with GetComponent in
	/// OnEnable.
	/// </summary>
	public UILabel character4Information;
	
	// Persistent player data manager
	public GameObject persistentPlayerDataManagerGameObject;
	private PersistentPlayerDataManager persistentPlayerDataManager;
	
	public void OnEnable()
	{
		character0Information = character0InformationGameObject.GetComponent<UILabel>();
		character1Information = character1InformationGameObject.GetComponent<UILabel>();
		character2Information = character2InformationGameObject.GetComponent<UILabel>();
		character3Information = character3InformationGameObject.GetComponent<UILabel>();
		
		persistentPlayerDataManager = persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		
		if(persistentPlayerDataManager.GetDefaultCharacter() == 0)
		{
			ActiveCurrently();
		}
	}
	
	public void OnClick()
	{
		persistentPlayerDataManager.SetDefaultCharacter(0);
		ActiveCurrently();
	}
	
	/// <summary>
	/// Rewrites all five labels, so only the first one reads Currently Active.
	/// </summary>
	private void ActiveCurrently()
	{
		character0Information.text = "Currently Active";
		character1Information.text = "Inactive";
		character2Information.text = "Inactive";
		character3Information.text = "Inactive";
		character4Information.text = "Inactive";
	}
}
