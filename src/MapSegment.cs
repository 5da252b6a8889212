using UnityEngine;

public class MapSegment : MonoBehaviour {

	//Este tipo es para el segmento PADRE donde esta el SCRIPT MapSegment... en teoria NO HAY QUE editarlo 
	public MapSegmentType mapSegmentType;

	/// <summary>
	/// The generator skips special pickups when a batch contains turn segments, going by this type.
	/// </summary>
	public MapSegmentType getSegmentType() {
		return this.mapSegmentType;
	}
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {}

	void OnDestroy() {}
}
