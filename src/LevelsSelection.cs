/*
 * Fills the level list for the current mode. Init sets the header (the mode name, the current
 * truck's icon and star progress), then hands each SingleLevel of the mode, in order, to the
 * LevelElement children. RefreshLevels redraws those children later. The instance is found by the
 * GameObject name "LevelsSelection" and cached.
 */
using UnityEngine;

public class LevelsSelection : MonoBehaviour
{
		
		public UILabel headerName;
		public GameObject[] truckIcons;
		public StarSlider slider;
		
		private static LevelsSelection _instance = null;
		public static LevelsSelection getInstance ()
		{
				if (_instance == null) {
						_instance = GameObject.Find ("LevelsSelection").GetComponent<LevelsSelection> ();
				} 
		
				return _instance;
		}
		
		public void Init ()
		{
				
				IniHeader ();
				InitLevels ();
			
		}
		
		public void IniHeader ()
		{
				SingleMode mode = ScreenController.getInstance ().currentMode;
		
				headerName.text = mode.name;
		
				foreach (GameObject g in truckIcons) {
						NGUITools.SetActive (g, false);
				}
		
				// Truck num counts from 1, so truck 1 lights truckIcons[0]; all icons are hidden
				// first so only one stays active.
				NGUITools.SetActive (truckIcons [ScreenController.getInstance ().currentTruck.num - 1], true);
				slider.Init (mode.getActiveStars (), mode.getStars ());
		}
		
		public void InitLevels ()
		{
				SingleMode mode = ScreenController.getInstance ().currentMode;
				LevelElement[] levels = GetComponentsInChildren<LevelElement> ();
				
				Debug.Log (mode);
				int count = 0;
				Debug.Log (levels.Length);
				Debug.Log (mode.levels.Length);
				// Levels and child elements pair by index, so the panel needs at least as many
				// LevelElement children as the mode has levels.
				foreach (SingleLevel lvl in mode.levels) {
						levels [count].SetLevel (lvl);
						count++;
				}
		}
		
		public void RefreshLevels ()
		{
				LevelElement[] levels = GetComponentsInChildren<LevelElement> ();
				foreach (LevelElement level in levels) {
						level.Refresh ();
				}
		}
	
	
}
