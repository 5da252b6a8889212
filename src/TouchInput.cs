/*
 * Reads the first touch while the game is running and no cinematic is playing, and turns it into
 * player actions. A drag past 35 pixels becomes one swipe, classed by angle as a jump, slide,
 * right turn or left turn; turns happen only near a matching segment. A release within 15 pixels
 * of the start marks a tap, and taps feed handleThrowJar, which chains up to three throws before a
 * cooldown.
 */
using UnityEngine;

public class TouchInput : MonoBehaviour {


	public GameObject gameControllerObject;
	GameController gameController;

	public GameObject playerControllerControllerObject;
	PlayerController playerController;

   	public GameObject playerFatherControllerGameObject;
	PlayerFatherController playerFatherController;

	public GameObject segmentDetectorScriptGameObject;
	SegmentDetectorScript segmentDetectorScript;


	Vector2 startPos;
	// Set by a swipe until the next Began, so the rest of that drag fires nothing more.
	bool swiped;

	enum ThrowState
	{
		WAITING,
		THROWN1,
		THROWN2,
		THROWN3,
	};

	private ThrowState throwState;
	private float throwTimer;
   	/// <summary>
   	/// Set on a short release and cleared only when handleThrowJar uses or drops it, so a tap can
   	/// wait across frames.
   	/// </summary>
   	private bool simpleTap;

	// Use this for initialization
	void Start () {
		gameController = gameControllerObject.GetComponent<GameController>();
		playerController = playerControllerControllerObject.GetComponent<PlayerController>();
		playerFatherController = playerFatherControllerGameObject.GetComponent<PlayerFatherController>();
		segmentDetectorScript = segmentDetectorScriptGameObject.GetComponent<SegmentDetectorScript>();

		throwState = ThrowState.WAITING;
		simpleTap = false;
	}
	
	// Update is called once per frame
	void Update () {

		Vector2 swipeVector = new Vector2(0,0);
		
		bool swipedControl = false;

		if(gameController.sceneState == (int)GameStateDouble.Estado_Corriendo || gameController.sceneState == (int)GameStateDouble.Estado_Corriendo_After_Pause)
		{
			if(!playerController.isCinematicTime)
			{
				if (Input.touchCount > 0)
				{
					Touch touch = Input.GetTouch(0); 
					
					switch (touch.phase)
					{
					case TouchPhase.Began:
						startPos = touch.position;
						swiped = false;
						break;
						
					case TouchPhase.Moved:
						swipeVector = (touch.position - startPos);
						// The swipe fires during the drag, on the first Moved frame past 35
						// pixels, not on release. A touch that ends between 15 and 35 pixels from
						// its start counts as neither a swipe nor a tap.
						if( swipeVector.magnitude > 35 && !swiped){
							swipedControl = true;
							swiped = true;
						}
						break;
					case TouchPhase.Ended:
						swipeVector = (touch.position - startPos);
						if(swipeVector.magnitude < 15)
							simpleTap = true;
						break;
					}
				}
				if(swipedControl){
					// For a swipe of (30, 40), the angle from straight up is about 37 degrees and
					// y is positive, so the player jumps. For a swipe of (40, 30), the angle is
					// about 53 degrees from up and 37 from right, so it becomes a right turn.
					float angleswipeup = Vector2.Angle(swipeVector, new Vector2(0, 5));
					float angleswiperight = Vector2.Angle(swipeVector, new Vector2(5, 0));
					
					if (swipeVector.y > 0 && angleswipeup < 45) {
						playerController.Jump ();
						
					} else if (swipeVector.y < 0 && angleswipeup > 135) {	
						playerController.Slide ();
					} else if (swipeVector.x > 0  && angleswiperight < 45) {
						// A turn is refused while one is in progress or once one was taken in the
						// current segment. Setting DidWeTurnInThisSegment below blocks a second
						// turn until that flag is cleared.
						if( !playerFatherController.isTurningRight &&
						   !playerFatherController.isTurningLeft &&
						   !playerFatherController.DidWeTurnInThisSegment){
							
							string closerSegmentName = segmentDetectorScript.ReturnCloserSegmentName();
							
							// The nearest segment's instance name must be a T intersection or a
							// right turn in one of the four areas; any other name ignores the
							// swipe.
							if(closerSegmentName == "forest T intersection(Clone)" ||
							   closerSegmentName == "forest turn right(Clone)" ||
							   closerSegmentName == "swamp T intersection(Clone)" ||
							   closerSegmentName == "swamp turn right(Clone)" ||
							   closerSegmentName == "cave T intersection(Clone)" ||
							   closerSegmentName == "cave turn right(Clone)" ||
							   closerSegmentName == "town T intersection(Clone)" ||
							   closerSegmentName == "town turn right(Clone)") {
								
								playerFatherController.rightTurnTrigger = true;
								playerFatherController.DidWeTurnInThisSegment = true;
							}	
						}
						
					} else if (swipeVector.x < 0  && angleswiperight > 135 ) {
						if( !playerFatherController.isTurningRight &&
						   !playerFatherController.isTurningLeft &&
						   !playerFatherController.DidWeTurnInThisSegment){
							
							string closerSegmentName = segmentDetectorScript.ReturnCloserSegmentName();
							
							if(closerSegmentName == "forest T intersection(Clone)" ||
							   closerSegmentName == "forest turn left(Clone)" ||
							   closerSegmentName == "swamp T intersection(Clone)" ||
							   closerSegmentName == "swamp turn left(Clone)" ||
							   closerSegmentName == "cave T intersection(Clone)" ||
							   closerSegmentName == "cave turn left(Clone)" ||
							   closerSegmentName == "town T intersection(Clone)" ||
							   closerSegmentName == "town turn left(Clone)") {
								playerFatherController.leftTurnTrigger = true;
								playerFatherController.DidWeTurnInThisSegment = true;
							}
							
						}
					}
					swipedControl = false;
				}

				// Runs on every running frame, with or without a touch, so the throw timers keep
				// counting.
				handleThrowJar();
			}
		} 

	}


	/// <summary>
	/// A tap in WAITING throws at once. In THROWN1 and THROWN2, a tap 0.1 to 1 second after the
	/// last throw throws again, and a full second without one drops back to WAITING. A tap under
	/// 0.1 seconds stays in simpleTap and fires at 0.1. Example: taps at 0, 0.3 and 0.5 seconds
	/// throw three jars, and THROWN3 then allows the next throw from about 2.5 seconds.
	/// </summary>
	void handleThrowJar(){
		switch(throwState){
		case ThrowState.WAITING:
			if(simpleTap){
				playerController.Throw ();
				throwState = ThrowState.THROWN1;
				throwTimer = 0.0f;
				simpleTap = false;
			} 
			break;
		case ThrowState.THROWN1:
			throwTimer += Time.deltaTime;
			if(throwTimer >= 1.0f){
				throwState = ThrowState.WAITING;
				throwTimer = 0;
			} else if(throwTimer >= 0.1f && simpleTap){
				playerController.Throw ();
				throwState = ThrowState.THROWN2;
				throwTimer = 0.0f;
				simpleTap = false;
			} 
			break;
		case ThrowState.THROWN2:
			throwTimer += Time.deltaTime;
			if(throwTimer >= 1.0f){
				throwState = ThrowState.WAITING;
				throwTimer = 0;
			} else if(throwTimer >= 0.1f && simpleTap){
				playerController.Throw ();
				throwState = ThrowState.THROWN3;
				throwTimer = 0.0f;
				simpleTap = false;
			} 
			break;
		case ThrowState.THROWN3:
			throwTimer += Time.deltaTime;
			if(throwTimer >= 2.0f){
				throwState = ThrowState.WAITING;
				throwTimer = 0;
			} 
			// Taps in the cooldown are dropped, not kept for when it ends.
			simpleTap = false;
			break;
		}
	}
}
