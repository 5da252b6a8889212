// Stand-in for NGUI's UISlider: a value from 0 to 1; setting it calls the handlers added so far.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public delegate void OnValueChange(float val);

	public OnValueChange onValueChange;

	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set
		{
			mValue = Mathf.Clamp01(value);
			if (onValueChange != null) onValueChange(mValue);
		}
	}
}
