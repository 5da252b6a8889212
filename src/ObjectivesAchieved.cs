/*
 * Marks an NGUI objective icon as achieved each time its object is enabled. On enable, the
 * component caches the player-data manager from the assigned GameObject and its own UITexture. It
 * then matches its own GameObject name against fixed objective names and asks the manager whether
 * that objective is recorded. A true answer replaces the icon's texture with the achieved texture.
 * No state is shared beyond those two cached references, and the only required order is that both
 * are fetched before the switch runs.
 */
using UnityEngine;


/// <summary>
/// Must sit on the same GameObject as a UITexture, and that GameObject must be named after one of
/// the cases below, because the name alone selects which objective is checked.
/// </summary>
public class ObjectivesAchieved : MonoBehaviour
{
	/// <summary>
	/// Set in the Inspector. OnEnable calls GetComponent on it directly, so it must be assigned and
	/// carry a PersistentPlayerDataManager before this object is first enabled.
	/// </summary>
	public GameObject persistentPlayerDataManagerGameObject;
	/// <summary>
	/// Fetched again on every enable rather than kept from an earlier one, so changing the assigned
	/// GameObject takes effect the next time the icon is shown.
	/// </summary>
	private PersistentPlayerDataManager persistentPlayerDataManager;
	/// <summary>
	/// The picture assigned when the objective is recorded as achieved. Every case uses this same
	/// texture, so all achieved icons look alike.
	/// </summary>
	public Texture achievedTexture;
	/// <summary>
	/// The UITexture on this same GameObject. Its mainTexture is the only thing this component ever
	/// changes.
	/// </summary>
	UITexture textureToChange;
	
	/// <summary>
	/// Unity calls this whenever the object becomes enabled, not just once. The saved-data lookup
	/// therefore repeats each time the HUD icon is shown again.
	/// </summary>
	void OnEnable()
	{
		// This must run before the switch, because every case reads persistentPlayerDataManager.
		persistentPlayerDataManager =  persistentPlayerDataManagerGameObject.GetComponent<PersistentPlayerDataManager>();
		// Like the line above, this must be fetched before any case writes to mainTexture.
		textureToChange = GetComponent<UITexture>();

		// The component's name is the GameObject's name. A C# string switch needs an exact,
		// case-sensitive match, so "ObjectiveAchieved1" does not match "objectiveachieved1" or
		// "ObjectiveAchieved10". There is no default branch: any other name leaves the texture
		// unchanged.
		switch (this.name)
		{

			// Example: on an object named "ObjectiveAchieved1", GetObjective is asked about
			// ParameterType.Objective1. If it returns true, mainTexture becomes achievedTexture.
			// If it returns false, nothing is written and the icon keeps the texture it already
			// had.
			case "ObjectiveAchieved1": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective1)){textureToChange.mainTexture = achievedTexture; } break;
			// Each case pairs the number at the end of the object name with the same-numbered
			// ParameterType member. A new objective needs a new case following this pattern, or
			// its icon will never change.
			case "ObjectiveAchieved2": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective2)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved3": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective3)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved4": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective4)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved5": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective5)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved6": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective6)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved7": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective7)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved8": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective8)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved9": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective9)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved10": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective10)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved11": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective11)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved12": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective12)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved13": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective13)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved14": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective14)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved15": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective15)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved16": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective16)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved17": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective17)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved18": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective18)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved19": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective19)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved20": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective20)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved21": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective21)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved22": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective22)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved23": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective23)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved24": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective24)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved25": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective25)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved26": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective26)){textureToChange.mainTexture = achievedTexture; } break;
			// The pattern is the same for every objective. For example, an icon named
			// "ObjectiveAchieved27" checks only ParameterType.Objective27 and ignores every other
			// objective's state.
			case "ObjectiveAchieved27": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective27)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved28": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective28)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved29": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective29)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved30": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective30)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved31": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective31)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved32": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective32)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved33": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective33)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved34": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective34)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved35": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective35)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved36": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective36)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved37": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective37)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved38": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective38)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved39": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective39)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved40": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective40)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved41": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective41)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved42": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective42)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved43": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective43)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved44": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective44)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved45": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective45)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved46": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective46)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved47": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective47)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved48": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective48)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved49": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective49)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved50": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective50)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved51": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective51)){textureToChange.mainTexture = achievedTexture; } break;
			case "ObjectiveAchieved52": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective52)){textureToChange.mainTexture = achievedTexture; } break;
			// This is the last covered name, so the fifty-three cases map names 1 through 53. An
			// object named "ObjectiveAchieved54" would fall through the switch and keep its
			// original texture.
			case "ObjectiveAchieved53": if (persistentPlayerDataManager.GetObjective(ParameterType.Objective53)){textureToChange.mainTexture = achievedTexture; } break;
		}
	}
}
