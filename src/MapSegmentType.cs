/*
 * The kinds of track segment. Each Level pool holds one prefab per kind, at the kind's number, and
 * a segment's MapSegment says which kind it is.
 */
public enum MapSegmentType
{
	SegmentStraight1,
	SegmentStraight2,
	SegmentStraight3,
	SegmentStraight4,
	SegmentTurnLeft,
	SegmentTurnRight,
	SegmentTIntersection,
	SegmentSlideOnly,
	SegmentSlideOrJump,
	SegmentJumpOnly,
	SegmentCentralObstacle,
	SegmentLeftObstacle,
	SegmentRightObstacle,
	SegmentLeftSideDamaged,
	SegmentRightSideDamaged,
	SegmentLeftSideDamagedLongStart,
	SegmentLeftSideDamagedLongEnd,
	SegmentRightSideDamagedLongStart,
	SegmentRightSideDamagedLongEnd,
	SegmentDoubleJump,
	SegmentDoubleSlide,
	SegmentJumpThenSlide,
	SegmentSlideThenJump,
	SegmentBridge
}
