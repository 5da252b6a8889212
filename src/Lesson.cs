/*
 * One step of the tutorial: Tutorial updates the current lesson each frame until it has finished.
 */
public interface Lesson {

	bool hasFinished();
	void update();
}
