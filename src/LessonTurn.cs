/*
 * Plays the turn lesson as a timeline in update: lessonTime adds each frame's time, and the window
 * it falls in shows or hides one panel. activeInHierarchy checks make SetActive run only when the
 * state changes. The swipe-to-turn panel appears at 2.5 seconds, the swipe-right panel appears
 * twice, the swipe-left panel once, and the well-done panel last. finished is set when the
 * well-done panel hides at 16 seconds or later.
 */
using UnityEngine;

public class LessonTurn : Lesson 
{
	private bool finished;
	private float lessonTime;

	private GameObject swipeToTurnPanel;
	private GameObject swipeRightPanel;
	private	GameObject swipeLeftPanel;
	private GameObject wellDonePanel;

	public LessonTurn(Tutorial tutorial)
	{
		swipeToTurnPanel = tutorial.swipeToTurnPanel;
		swipeRightPanel = tutorial.swipeRightPanel;
		swipeLeftPanel = tutorial.swipeLeftPanel;
		wellDonePanel = tutorial.wellDonePanel;
	}


	public bool hasFinished()
	{
		return finished;
	}

	public void update()
	{
		if(finished)
		{
			return;
		}

		lessonTime += Time.deltaTime;

		// No window starts before 2.5 seconds, so nothing is shown for the first 2.5 seconds of
		// the lesson.
		if(lessonTime >= 2.5f && lessonTime < 4.0f)
		{
			if(!swipeToTurnPanel.activeInHierarchy)
			{
				swipeToTurnPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 4.0f && lessonTime < 5.5f)
		{
			if(swipeToTurnPanel.activeInHierarchy)
			{
				swipeToTurnPanel.SetActive(false);
			}
		}
		else if(lessonTime >= 5.5f && lessonTime < 6.5f)
		{
			if(!swipeRightPanel.activeInHierarchy)
			{
				swipeRightPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 6.5f && lessonTime < 9.5f)
		{
			if(swipeRightPanel.activeInHierarchy)
			{
				swipeRightPanel.SetActive(false);
			}
		}
		else if(lessonTime >= 9.5f && lessonTime < 10.5f)
		{
			// The swipe-right panel shows at 5.5–6.5 seconds and again at 9.5–10.5 seconds, and
			// the swipe-left panel follows at 12–13 seconds.
			if(!swipeRightPanel.activeInHierarchy)
			{
				swipeRightPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 10.5f && lessonTime < 12.0f)
		{
			if(swipeRightPanel.activeInHierarchy)
			{
				swipeRightPanel.SetActive(false);
			}
		}
		else if(lessonTime >= 12.0f && lessonTime < 13.0f)
		{
			if(!swipeLeftPanel.activeInHierarchy)
			{
				swipeLeftPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 13.0f && lessonTime < 14.0f)
		{
			if(swipeLeftPanel.activeInHierarchy)
			{
				swipeLeftPanel.SetActive(false);
			}
		}
		else if(lessonTime >= 14.0f && lessonTime < 16.0f)
		{
			if(!wellDonePanel.activeInHierarchy)
			{
				wellDonePanel.SetActive(true);
			}
		}
		else if(lessonTime >= 16.0f)
		{
			if(wellDonePanel.activeInHierarchy)
			{
				wellDonePanel.SetActive(false);

				finished = true;
			}
		}
	}
}
