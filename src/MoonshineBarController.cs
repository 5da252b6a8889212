/*
 * Sets the bar's height from the token count, wrapping every 100 tokens.
 */
using UnityEngine;

public class MoonshineBarController : MonoBehaviour {
	  public void UpdateBar(int tokenMoonshines){
			
			float newPosition = 0.0f;
			
			// For example, 250 tokens become 50, giving a height of 232.5.
			tokenMoonshines = tokenMoonshines % 100;
			
			newPosition = tokenMoonshines * 4.65f;
			
			transform.localScale = new Vector3(336, newPosition, 1);
			
		}
}
