/*
 * Scrolls one of the renderer's materials by adding rate times frame time to an offset each frame;
 * a rate of (1,0) moves one full texture width per second.
 */
using UnityEngine;

public class AnimatedUVs : MonoBehaviour
{
	//public variables
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	
	//private variables
	Vector2 uvOffset = Vector2.zero;
	
	void Update()
	{
		uvOffset += (uvAnimationRate * Time.deltaTime);
		// The offset keeps growing while the renderer is hidden.
		if( renderer.enabled )
		{
			renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
		}
	}
	
	//end update
}
