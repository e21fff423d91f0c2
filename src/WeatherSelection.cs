/*
 * Controls a rain or snow level-group button. Start shows the unlocked look when the group's
 * PlayerPrefs key exists, and otherwise shows the locked look with the backgrounds on.
 * unlockLevels writes that key and switches to the unlocked look. gotoSelectedLevels unlocks the
 * group and fills the level buttons. Any other level type is left untouched by both switches.
 */
using UnityEngine;

public class WeatherSelection : CustomWeatherSelection
{
		public override void Start ()
		{
				switch (type) {
				case Levels.LevelTypes.RAIN:
						// Only the key's presence is checked, not its stored value.
						if (PlayerPrefs.HasKey ("rain_unlocked")) {
								foreach (GameObject b in backgrounds) {
										NGUITools.SetActive (b, false);
								}
				
								NGUITools.SetActive (inactiveState, false);
								NGUITools.SetActive (activeState, true);
						} else {
								foreach (GameObject b in backgrounds) {
										NGUITools.SetActive (b, true);
								}
				
								NGUITools.SetActive (inactiveState, true);
								NGUITools.SetActive (activeState, false);
						}
						break;
			
				case Levels.LevelTypes.SNOW:
						if (PlayerPrefs.HasKey ("snow_unlocked")) {
								foreach (GameObject b in backgrounds) {
										NGUITools.SetActive (b, false);
								}
				
								NGUITools.SetActive (inactiveState, false);
								NGUITools.SetActive (activeState, true);
						} else {
								foreach (GameObject b in backgrounds) {
										NGUITools.SetActive (b, true);
								}
				
								NGUITools.SetActive (inactiveState, true);
								NGUITools.SetActive (activeState, false);
						}
						break;
			
				}
		}
	
		public void unlockLevels ()
		{
				switch (type) {
				case Levels.LevelTypes.RAIN:
						// Writing the key makes the unlock persist, so later Start calls show the
						// group as unlocked.
						PlayerPrefs.SetInt ("rain_unlocked", 1);
						foreach (GameObject b in backgrounds) {
								NGUITools.SetActive (b, false);
						}
		
						NGUITools.SetActive (inactiveState, false);
						NGUITools.SetActive (activeState, true);
						break;
				case Levels.LevelTypes.SNOW:
						PlayerPrefs.SetInt ("snow_unlocked", 1);
						foreach (GameObject b in backgrounds) {
								NGUITools.SetActive (b, false);
						}
		
						NGUITools.SetActive (inactiveState, false);
						NGUITools.SetActive (activeState, true);
						break;
				}
		}
	
		/// <summary>
		/// Unlocks the group, shows the levels panel, then loads its levels and fills the level
		/// buttons, which Find only sees once the panel's levels are active.
		/// </summary>
		public override void gotoSelectedLevels ()
		{
				unlockLevels ();
				MenuController.getInstance ().Show ("LevelsPanel");
				// The level type is set before init, which also takes the current truck and
				// difficulty from Levels.
				Levels.setLevelType (type);
				Levels.init (type, Levels.getTruck (), Levels.getDifficulty ());
				var levels = Levels.getLevels ();
				LevelSelection[] levelButtons = GameObject.Find ("LevelsPanel").GetComponentsInChildren<LevelSelection> ();
				int count = 0;
				// Buttons and levels pair by index in the order GetComponentsInChildren returns
				// them, so getLevels needs at least as many entries as there are buttons.
				foreach (LevelSelection lb in levelButtons) {
						lb.setLevel (levels [count]);
						count++;
				}
		}
	
	
}
