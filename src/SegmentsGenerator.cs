/*
 * Lays the track: segments from the Level pools, one after another, ahead of the runner.
 */
using UnityEngine;
using System.Collections.Generic;

public class SegmentsGenerator : MonoBehaviour {

	public bool tutorialActive;
	public MapTree mapTree = new MapTree();

	private List<SegmentGeneratedListener> segmentGeneratedListeners = new List<SegmentGeneratedListener>();

	public void addSegmentGeneratedListener(SegmentGeneratedListener listener) {
		segmentGeneratedListeners.Add(listener);
	}

	public void createTutorialMapQueue() {
	}

	public void DisableAllTheElementsInTheScene() {
	}

	public void MakeDefaultScene() {
	}

	public void ResetSegmentsGenerator() {
	}
}
