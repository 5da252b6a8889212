using System.Collections.Generic;

/*
 * Told of each batch of segments that the segments generator lays.
 */
public interface SegmentGeneratedListener {

	void onSegmentsGenerated(List<MapSegment> segments);
}
