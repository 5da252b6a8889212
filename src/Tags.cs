/*
 * The tags that scripts look objects up by. MainCamera is the tag Camera.main goes by.
 */
public class Tags
{
	/// <summary>
	/// Each value is compared exactly, case included, with the tag set on the objects, so a value
	/// changed here must be changed on those objects too; being const, it is also copied into every
	/// script that uses it when that script is compiled.
	/// </summary>
	public const string OFF = "OFF";
	public const string ON = "ON";
	public const string agentBody = "AgentBody";
	public const string appRater = "AppRater";
	public const string charactersHome = "CharactersHome";
	public const string extraLifeIcon = "ExtraLifeIcon";
	public const string facebookManager = "FacebookManager";
	public const string fatherCamera = "FatherCamera";
	public const string followToNode = "FollowToNode";
	public const string gameController = "GameController";
	public const string getMoreCoinsEndGameMenu = "GetMoreCoinsEndGameMenu";
	public const string getMoreCoinsMenu = "GetMoreCoinsMenu";
	/// <summary>
	/// Changing this value would not rename the engine's own tag, so lookups through this constant
	/// would stop finding the camera that Camera.main returns.
	/// </summary>
	public const string mainCamera = "MainCamera";
	public const string persistentPlayerDataManager = "PersistentPlayerDataManager";
	public const string playerController = "PlayerController";
	public const string playerXAxisController = "PlayerXAxisController";
	public const string rateItNoThanksButton = "RateItNoThanksButton";
	public const string rateItNowButton = "RateItNowButton";
	public const string rateItRemindMeLaterButton = "RateItRemindMeLaterButton";
	public const string segmentDetector = "SegmentDetector";
	public const string sliderMusic = "SliderMusic";
	public const string sliderSound = "SliderSound";
	public const string sprint1000Icon = "Sprint1000Icon";
	public const string sprintIcon = "SprintIcon";
	public const string storeManager = "StoreManager";
	public const string uiCamera = "UiCamera";
	public const string upgradeMenuTotalMoonshines = "UpgradeMenuTotalMoonshines";
}
