/*
 * On click, sets the menu view to modes, stops the menu camera, shows an ad unless an "access" key
 * is stored, and switches the menu to its back button.
 */
using UnityEngine;

public class TankPlay : MonoBehaviour
{
		
		public Menu menu;
		
		void OnClick ()
		{
				ScreenController.getInstance ().menuCurrentSceneView = "modes";
				MenuCamera.getInstance ().StopCamera ();
				
				if (!PlayerPrefs.HasKey ("access")) {
						MGAdsManager.getInstance ().ShowAd ("selectvehicle");
				}
					
				menu.ShowBack ();
		}
	
}
