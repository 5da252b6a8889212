/*
 * Pulls this object toward the object tagged PlayerController once Atract is called, and enabling
 * the object switches the pull off again.
 */
using UnityEngine;

public class MoonshineAtractorScript : MonoBehaviour {
		
		private bool atract;
		private GameObject playerController;
	
		private float startTime;
		private float journeyTime;
	
		void Update(){
		 	
			if(atract){
			
				// Lerp starts from the current position each frame, so the pull speeds up; Unity
				// clamps the fraction at 1, so after journeyTime seconds the object sits on the
				// target and follows it.
				transform.position = Vector3.Lerp(transform.position, playerController.transform.position, ((Time.time-startTime)/journeyTime));
				
			}
			
			 
		}
		
		public void OnEnable(){
			atract = false;
		}
		
		public void Atract(){
		
			playerController = GameObject.FindGameObjectWithTag("PlayerController");	
			atract = true;
			startTime = Time.time;
			journeyTime = 1f;
		}
		
}
