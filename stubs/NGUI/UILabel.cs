// Stand-in for NGUI's UILabel: only the text, which the host prints for active labels.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}
