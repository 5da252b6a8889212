/*
 * Plays the jump lesson as a fixed timeline driven by update: lessonTime grows by the frame time,
 * and the window it falls in shows or hides one panel. Each SetActive call is guarded by
 * activeInHierarchy, so it runs only when the state changes. The swipe-to-jump panel shows for 1.5
 * seconds, the swipe-up panel then flashes three times, and the well-done panel closes the lesson
 * at 11.5 seconds.
 */
using UnityEngine;

class LessonJump : Lesson 
{
	private bool finished;
	private float lessonTime;
	public GameObject swipeToJumpPanel;
	public GameObject swipeUpPanel;
	public GameObject wellDonePanel;

	public LessonJump(Tutorial tutorial)
	{
		swipeToJumpPanel = tutorial.swipeToJumpPanel;
		swipeUpPanel = tutorial.swipeUpPanel;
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

		if(lessonTime >= 0.0f && lessonTime < 1.5f)
		{
			if(!swipeToJumpPanel.activeInHierarchy)
			{
				swipeToJumpPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 1.5f && lessonTime < 2.0f)
		{
			if(swipeToJumpPanel.activeInHierarchy)
			{
				swipeToJumpPanel.SetActive(false);
			}
		}
		else if(lessonTime >= 2.5f && lessonTime < 3.5f)
		{
			// Between 2.0 and 2.5 seconds no branch matches, so nothing changes. From 2.5 seconds
			// the swipe-up panel starts its three flashes, at 2.5–3.5, 5.0–5.5 and 8.0–9.0
			// seconds.
			if(!swipeUpPanel.activeInHierarchy)
			{
				swipeUpPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 3.5f && lessonTime < 5.0f)
		{
			if(swipeUpPanel.activeInHierarchy)
			{
				swipeUpPanel.SetActive(false);
			}
		}
		else if(lessonTime >= 5.0f && lessonTime < 5.5f)
		{
			if(!swipeUpPanel.activeInHierarchy)
			{
				swipeUpPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 5.5f && lessonTime < 8.0f)
		{
			if(swipeUpPanel.activeInHierarchy)
			{
				swipeUpPanel.SetActive(false);
			}
		}
		else if(lessonTime >= 8.0f && lessonTime < 9.0f)
		{
			if(!swipeUpPanel.activeInHierarchy)
			{
				swipeUpPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 9.0f && lessonTime < 9.5f)
		{
			if(swipeUpPanel.activeInHierarchy)
			{
				swipeUpPanel.SetActive(false);
			}

		}
		else if(lessonTime >= 9.5f && lessonTime < 11.5f)
		{
			if(!wellDonePanel.activeInHierarchy)
			{
				wellDonePanel.SetActive(true);
			}
		}
		else if(lessonTime >= 11.5f)
		{
			if(wellDonePanel.activeInHierarchy)
			{
				wellDonePanel.SetActive(false);

				finished = true;
			}
		}
	}
}
