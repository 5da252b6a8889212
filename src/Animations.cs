/*
 * Plays named clips on the attached legacy Animation component. Awake puts throw and trip on
 * layers above the default layer 0 and limits each to part of the skeleton, so they blend over the
 * body clip. Throw, Jump, Slide and Trip queue a return to idle after their clip.
 */
using UnityEngine;

public class Animations : MonoBehaviour {

	public Transform shoulder;
	public Transform upperBody;

	void Awake(){
		// Recurse true limits throw to the shoulder and every bone under it, so the arm throws
		// while other bones keep the lower layer's clip.
		animation["throw"].layer = 4;
		animation["throw"].AddMixingTransform(shoulder, true);
		
		animation["trip"].layer = 3;
		animation["trip"].AddMixingTransform(upperBody);
		
		// A speed of 1.1 plays idle 10% faster than authored.
		animation["idle"].speed = 1.1f;
	}
	
	public void Throw() {
		animation.Play("throw");
		animation.CrossFadeQueued("idle",0.1f);
	}
	public void Jump() {
		animation.CrossFade("jump",0.08f);	
		animation.CrossFadeQueued("idle",0.08f);		
	}
	public void Slide() {
		animation.CrossFade("slide",0.1f);
		animation.CrossFadeQueued("idle",0.2f);
	}
	public void Crash() {
		animation.CrossFade("crash",0.1f);
	}
	
	public void CrashJump() {
		animation.CrossFade("crash jump",0.1f);
	}
	
	public void Trip2() {
		animation.CrossFade("trip2",0.05f);
	}
	
	public void Trip() {
		animation.Play("trip");
		animation.CrossFadeQueued("idle",0.2f);
	}
	public void Fall() {
		animation.CrossFade("fall",0.05f);
	}
	public void Cinematic() {
		animation.Play("cinematic");
	}
	
	public void MainScreen() {
		animation.Play("main screen");
	}

	public void Idle()
	{
		animation.Play("idle");
	}

}
