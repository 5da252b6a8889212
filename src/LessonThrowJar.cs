/*
 * Shows the tap-to-throw panel for the first 1.5 seconds of update calls and the well-done panel
 * from 4.5 seconds. It sets finished once that panel is hidden at 7.5 seconds or later.
 */
using UnityEngine;

class LessonThrowJar : Lesson 
{
	private bool finished;
	private float lessonTime;

	public GameObject tapToThrowJarPanel;
	public GameObject wellDonePanel;

	public LessonThrowJar(Tutorial tutorial)
	{
		tapToThrowJarPanel = tutorial.tapToThrowJarPanel;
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
			if(!tapToThrowJarPanel.activeInHierarchy)
			{
				tapToThrowJarPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 1.5f && lessonTime < 4.5f)
		{
			if(tapToThrowJarPanel.activeInHierarchy)
			{
				tapToThrowJarPanel.SetActive(false);
			}
		}
		else if(lessonTime >= 4.5f && lessonTime < 5.5f)
		{
			if(!wellDonePanel.activeInHierarchy)
			{
				wellDonePanel.SetActive(true);
			}
		}
		else if(lessonTime >= 7.5f)
		{
			// No branch covers 5.5 to 7.5 seconds, so the well-done panel stays up until this
			// point.
			if(wellDonePanel.activeInHierarchy)
			{
				wellDonePanel.SetActive(false);

				finished = true;
			}
		}
	}
}
