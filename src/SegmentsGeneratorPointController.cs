/*
 * Steps this object forward a fixed distance with each setToNextPoint call, and setToStartPoint
 * puts it back at a fixed start with no rotation.
 */
using UnityEngine;

public class SegmentsGeneratorPointController : MonoBehaviour
{
    public GameObject parentGameObject;
    public GameObject segmentDetectorScriptGameObject;

    private SegmentDetectorScript segmentDetectorScript;

	// Use this for initialization
	void Start ()
    {
        segmentDetectorScript = segmentDetectorScriptGameObject.GetComponent<SegmentDetectorScript>();
	}

    public void setToNextPoint()
    {
        // TransformDirection turns local forward into world space, so a point turned 90° about Y
        // steps along world +X.
        transform.position += (transform.TransformDirection(Vector3.forward) * Config.SEGMENT_GENERATOR_POINT_DISTANCE);
    }

    public void setToStartPoint()
    {
        transform.position = new Vector3(0.0f, 0.0f, Config.SEGMENT_GENERATOR_POINT_START_DISTANCE);
        transform.rotation = Quaternion.identity;
    }
}
