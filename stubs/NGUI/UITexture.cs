// Stand-in for NGUI's UITexture: only the texture it shows.
using UnityEngine;

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}
