// Stand-in for NGUI 2.x (UI library): UISlider. It holds its value between 0 and 1.
using UnityEngine;

public class UISlider : MonoBehaviour
{
	float mValue = 1f;

	public float sliderValue
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
