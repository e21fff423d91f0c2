/*
 * Shows from/to star counts and sizes the fill bar to that fraction of the background width.
 */
using UnityEngine;

public class StarSlider : MonoBehaviour
{
		
		public UILabel fromValue;
		public UILabel toValue;
		public UI2DSprite fullSlider;
		public UI2DSprite bgSlider;
		
		
		public void Init (int from, int to)
		{
				fromValue.text = from.ToString ();
				toValue.text = to.ToString ();
		
				// For example, 3 of 12 stars on a 200-wide background gives 0.25 and a 50-wide
				// fill; from = 0 hides the fill.
				float percent = (float)from / to;
		
				if (from == 0) {
						NGUITools.SetActive (fullSlider.gameObject, false);
				} else {
						NGUITools.SetActive (fullSlider.gameObject, true);
						fullSlider.width = Mathf.FloorToInt (bgSlider.width * percent);
				}
		}
	
	
}
