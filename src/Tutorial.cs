/*
 * Runs the tutorial's lessons one after another. initialize builds a queue of six lessons and
 * registers the tilt lesson with the segments generator. Each Update then advances the current
 * lesson until it reports finished and dequeues the next one. hasFinished becomes true when the
 * queue runs out, or when a PlayerDied event arrives through addEvent once Awake has passed this
 * object to the player controller's addListener.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tutorial : MonoBehaviour, GameEventReceiver {

	public GameObject swipeToTurnPanel;
	public GameObject swipeRightPanel;
	public GameObject swipeLeftPanel;
	public GameObject wellDonePanel;
	public GameObject swipeToJumpPanel;
	public GameObject swipeUpPanel;
	public GameObject swipeToSlidePanel;
	public GameObject swipeDownPanel;
	public GameObject tiltPanel;
	public GameObject tapToThrowJarPanel;
	public GameObject fillUpTheMeterPanel;
	public GameObject congratulationsPanel;

	private Queue<Lesson> lessons;

	private Lesson currentLesson;

	public bool hasFinished;

	public GameObject segmentsGeneratorGameObject;
	private SegmentsGenerator segmentsGenerator;
	private LessonTilt lessonTilt;

	public GameObject itemsGeneratorGameObject;
	private ItemsGeneratorScript itemsGenerator;

	private bool paused;
	private PlayerController playerController;

	private List<GameEvent> events = new List<GameEvent>();

	void Awake()
	{
		playerController = GameObject.FindGameObjectWithTag(Tags.playerController).GetComponent<PlayerController>();
		playerController.addListener(this);
		segmentsGenerator = segmentsGeneratorGameObject.GetComponent<SegmentsGenerator>();
	}

	/// <summary>
	/// Must be called before Update does anything, since currentLesson stays null until then.
	/// Calling it again rebuilds every lesson from the start.
	/// </summary>
	public void initialize()
	{
		this.lessons = new Queue<Lesson>();

		Lesson lessonTurn = new LessonTurn(this);
		this.lessons.Enqueue(lessonTurn);
		

		Lesson lessonJump = new LessonJump(this);
		this.lessons.Enqueue(lessonJump);
		

		Lesson lessonSlide = new LessonSlide(this);
		this.lessons.Enqueue(lessonSlide);
		

		Lesson lessonThrowAJar = new LessonThrowJar(this);
		this.lessons.Enqueue(lessonThrowAJar);
		

		LessonTilt lessonTilt = new LessonTilt(this);
		this.lessons.Enqueue(lessonTilt);

		// A restart calls this again without hiding the tutorial.
		segmentsGenerator.removeSegmentGeneratedListener(this.lessonTilt);
		this.lessonTilt = lessonTilt;
		segmentsGenerator.addSegmentGeneratedListener(lessonTilt);

		Lesson lessonFillUpMeter = new LessonFillUpMeter(this);
		this.lessons.Enqueue(lessonFillUpMeter);

		this.currentLesson = this.lessons.Dequeue();

		this.paused = false;
		this.hasFinished = false;

		// Events queued before a restart are dropped, so an old PlayerDied cannot end the new run.
		this.events.Clear();
	}

	// The tilt lesson's coins are this tutorial's only.
	void OnDisable()
	{
		segmentsGenerator.removeSegmentGeneratedListener(this.lessonTilt);
	}

	public void pause()
	{
		this.paused = true;
	}
	
	public void resume()
	{
		this.paused = false;
	}

	void Update()
	{
		if(!this.paused && this.currentLesson != null)
		{
			if(!this.currentLesson.hasFinished())
			{
				this.currentLesson.update();
			}
			else
			{
				// A finished lesson is swapped for the next one on the frame it is found finished,
				// so each new lesson's first update comes one frame later.
				if(this.lessons.Count == 0)
				{
					this.currentLesson = null;
					this.hasFinished = true;
				}
				else
				{
					this.currentLesson = this.lessons.Dequeue();
				}
			}
		}

		foreach(GameEvent gameEvent in this.events)
		{
			if(gameEvent.getType() == GameEventType.PlayerDied)
			{
				// This only raises the flag; currentLesson keeps running on later frames.
				hasFinished = true;
			}
		}

		this.events.Clear();
	}

	public void addEvent(GameEvent gameEvent)
	{
		this.events.Add(gameEvent);
	}
}
