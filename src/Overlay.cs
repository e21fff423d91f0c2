/*
 * A click asks the menu controller to show its overlay, and OnTweenFinish asks it to hide the
 * overlay.
 */
using UnityEngine;

public class Overlay : MonoBehaviour {

	private void OnClick () 
	{
		MenuController.getInstance().showMenuOverlay();
	}
	
	public void OnTweenFinish()
	{
		MenuController.getInstance().hideMenuOverlay();
	}
}
