/*
 * Clips the foreground panel to the slider fraction of the sprite width, so 0.5 of 200 gives 100
 * wide and 22 high.
 */
using UnityEngine;

public class TimeSlider : MonoBehaviour 
{
	public GameObject foreground;
	
	public void OnChange()
	{
		float val = gameObject.GetComponent<UISlider>().value;
			
		int wid = foreground.GetComponent<UI2DSprite>().width;
		
		foreground.GetComponent<UIPanel>().baseClipRegion = new Vector4(0, 0, val * wid, 22);
	
	}
}
