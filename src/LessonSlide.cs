/*
 * Runs the slide lesson as a timeline in update: lessonTime collects frame times, and the window
 * it lands in toggles one panel. Each toggle is guarded by activeInHierarchy, so SetActive is
 * called only on a change. After the swipe-to-slide panel, the swipe-down panel flashes three
 * times. The well-done panel, which the tutorial shares with other lessons, then shows from 9.5 to
 * 11.5 seconds.
 */
using UnityEngine;

class LessonSlide : Lesson 
{
	private bool finished;
	private float lessonTime;
	public GameObject wellDonePanel;
	public GameObject swipeToSlidePanel;
	public GameObject swipeDownPanel;

	public LessonSlide(Tutorial tutorial)
	{
		swipeToSlidePanel = tutorial.swipeToSlidePanel;
		swipeDownPanel = tutorial.swipeDownPanel;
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
			if(!swipeToSlidePanel.activeInHierarchy)
			{
				swipeToSlidePanel.SetActive(true);
			}
		}
		else if(lessonTime >= 1.5f && lessonTime < 2.0f)
		{
			if(swipeToSlidePanel.activeInHierarchy)
			{
				swipeToSlidePanel.SetActive(false);
			}
		}
		else if(lessonTime >= 2.0f && lessonTime < 3.0f)
		{
			// The windows run back to back from 2.0 seconds, so the swipe-down panel shows at
			// 2.0–3.0, 4.5–5.5 and 7.0–8.0 seconds, with 1.5-second gaps between the flashes.
			if(!swipeDownPanel.activeInHierarchy)
			{
				swipeDownPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 3.0f && lessonTime < 4.5f)
		{
			if(swipeDownPanel.activeInHierarchy)
			{
				swipeDownPanel.SetActive(false);
			}
		}
		else if(lessonTime >= 4.5f && lessonTime < 5.5f)
		{
			if(!swipeDownPanel.activeInHierarchy)
			{
				swipeDownPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 5.5f && lessonTime < 7.0f)
		{
			if(swipeDownPanel.activeInHierarchy)
			{
				swipeDownPanel.SetActive(false);
			}
		}
		else if(lessonTime >= 7.0f && lessonTime < 8.0f)
		{
			if(!swipeDownPanel.activeInHierarchy)
			{
				swipeDownPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 8.0f && lessonTime < 9.5f)
		{
			if(swipeDownPanel.activeInHierarchy)
			{
				swipeDownPanel.SetActive(false);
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
