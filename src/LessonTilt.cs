/*
 * Runs the tilt lesson on a timer and also listens for generated map segments. update shows the
 * tilt panel for 3 seconds, waits until 9 seconds, shows the well-done panel until 12 seconds and
 * then finishes. Meanwhile, the segment callbacks ask the items generator for moonshine paths on
 * the long damaged-side segments.
 */
using System.Collections.Generic;
using UnityEngine;

public class LessonTilt : SegmentGeneratedListener, Lesson 
{
	private bool finished;
	private float lessonTime;

	private GameObject tiltPanel;
	private GameObject wellDonePanel;

	private ItemsGeneratorScript itemsGenerator;

	public LessonTilt(Tutorial tutorial)
	{
		tiltPanel = tutorial.tiltPanel;
		wellDonePanel = tutorial.wellDonePanel;

		// The items generator is looked up once here and reused for every segment callback.
		itemsGenerator = tutorial.itemsGeneratorGameObject.GetComponent<ItemsGeneratorScript>();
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
			if(!tiltPanel.activeInHierarchy)
			{
				tiltPanel.SetActive(true);
			}
		}
		else if(lessonTime >= 3.0f && lessonTime < 9.0f)
		{
			if(tiltPanel.activeInHierarchy)
			{
				tiltPanel.SetActive(false);
			}
		}
		else if(lessonTime >= 9.0f && lessonTime < 12.0f)
		{
			if(!wellDonePanel.activeInHierarchy)
			{
				wellDonePanel.SetActive(true);
			}
		}
		else if(lessonTime >= 12.0f)
		{
			if(wellDonePanel.activeInHierarchy)
			{
				wellDonePanel.SetActive(false);

				finished = true;
			}
		}
	}

	/// <summary>
	/// Its tutorial keeps it registered with the generator while the tutorial runs, finished or not.
	/// </summary>
	public void onSegmentsGenerated(List<MapSegment> segments)
	{
		foreach(MapSegment segment in segments)
		{
			// Only the four long damaged-side start and end types get a path, and every other
			// segment in the list is passed over. Each matching segment gets its own call.
			if(segment.mapSegmentType == MapSegmentType.SegmentLeftSideDamagedLongEnd ||
			   segment.mapSegmentType == MapSegmentType.SegmentLeftSideDamagedLongStart ||
			   segment.mapSegmentType == MapSegmentType.SegmentRightSideDamagedLongEnd ||
			   segment.mapSegmentType == MapSegmentType.SegmentRightSideDamagedLongStart)
			{
				itemsGenerator.createMoonshinePathForSegment(segment);
			}
		}
	}
}
