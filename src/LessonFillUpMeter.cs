/*
 * Steps a timed two-panel lesson: each update call adds the frame time to lessonTime, and the
 * window that value falls in decides whether the fill-up-the-meter panel or the congratulations
 * panel is shown or hidden. finished turns true only when the congratulations panel is hidden at
 * 6.5 seconds or later, and after that update returns at once.
 */
using UnityEngine;

public class LessonFillUpMeter : Lesson 
{
	private bool finished;
	private float lessonTime;

	private GameObject fillUpTheMeterPanel;
	private GameObject congratulationsPanel;

	public LessonFillUpMeter(Tutorial tutorial)
	{
		fillUpTheMeterPanel = tutorial.fillUpTheMeterPanel;
		congratulationsPanel = tutorial.congratulationsPanel;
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

		if(lessonTime >= 0.0f && lessonTime < 3.0f)
		{
			if(!fillUpTheMeterPanel.activeInHierarchy)
			{
				fillUpTheMeterPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 3.0f && lessonTime < 3.5f)
		{
			if(fillUpTheMeterPanel.activeInHierarchy)
			{
				fillUpTheMeterPanel.SetActive(false);
			}
		}
		else if(lessonTime >= 3.5f && lessonTime < 6.5f)
		{
			if(!congratulationsPanel.activeInHierarchy)
			{
				congratulationsPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 6.5f)
		{
			if(congratulationsPanel.activeInHierarchy)
			{
				congratulationsPanel.SetActive(false);

				finished = true;
			}
		}
	}
}
