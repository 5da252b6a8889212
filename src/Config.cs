/*
 * Holds game-wide tuning values as public static fields, so other scripts read them by class name
 * without needing a Config instance in the scene.
 */
using UnityEngine;

public class Config : MonoBehaviour 
{ 
	/// <summary>
	/// Both paths are built once, when the class is first initialised, under Unity's per-platform
	/// persistent data folder.
	/// </summary>
	public static string CONFIG_FILE = Application.persistentDataPath + @"/playerInfo.dat";
	public static string APP_RATER_CONFIG_FILE = Application.persistentDataPath + @"/appRaterConfig.dat";
	
	public static int SEGMENT_GENERATOR_POINT_DISTANCE = 40; // x
	public static int SEGMENT_GENERATOR_POINT_START_DISTANCE = 120; // z
	public static int DISTANCE_BETWEEN_SEGMENTS = 40;
	
	public static int HIGH_RESOLUTION_WIDTH = 1024;
	public static int HIGH_RESOLUTION_HEIGHT = 768; 

	public static float MOONSHINE_SCALE_LARGE_RESOLUTION = 0.1f;
	
	public static float TUTORIAL_PANEL_TIME = 2.0f;
	
	public static float MISTAKE_MODE_TIME = 10.0f;
	
	public static float FAR_AGENT_DISTANCE = 12.0f;
	public static float CLOSE_AGENT_DISTANCE = 4.0f;

	public static float SPEEDBOST_TIME = 6.0f;
	public static float SPEEDBOST_VELOCITY = 40.0f;
	
	public static int SPECIAL_OBJECT_DISTANCE = 300;
	
	public static float CAMERA_HEIGHT = 8.4f;
	/// <summary>
	/// Target camera height while sliding, used by FatherCameraMovement in place of CAMERA_HEIGHT.
	/// </summary>
	public static float CAMERA_HEIGHT_SLIDE = 0.1f; 
	public static float CAMERA_DISTANCE = 14f;
	public static float CAMERA_TURN_ROTATION_DAMPING = 7.5f;
}
