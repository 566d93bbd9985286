/*
 * Sets the slider to a tenth of the value received, so 4 gives 0.4.
 */
using UnityEngine;

public class SliderTestScript : MonoBehaviour 
{
	public UISlider slider;

	void Start () 
	{
	
	}

	void GetSliderValue(float val)
	{
		slider.sliderValue = val/10;
	}
}
