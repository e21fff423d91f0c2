/*
 * Fills one level button from a Levels.Level. Unlocked levels show their number and each earned
 * badge, and switch to a gold background with light text once all three badges are earned. Locked
 * levels show only the lock art, with no number and no badges. isLocked mirrors the level's
 * Unlocked flag.
 */
using UnityEngine;

public class LevelSelection : CustomLevelSelection
{

		public override void setLevel (Levels.Level level)
		{
				lvl = level;
				levelNumber = level.Number;
		
				label.text = levelNumber.ToString ();
		
				if (level.Unlocked) {
						//Show Badges
						if (level.CleanBadge) {
								NGUITools.SetActive (cleanBadge, true);
						} else {
								NGUITools.SetActive (cleanBadge, false);
						}
						if (level.ParkingBadge) {
								NGUITools.SetActive (parkingBadge, true);
						} else {
								NGUITools.SetActive (parkingBadge, false);
						}
						if (level.SpeedBadge) {
								NGUITools.SetActive (speedBadge, true);
						} else {
								NGUITools.SetActive (speedBadge, false);
						}
			
						// All three badges must be earned to switch to the gold background; any
						// missing badge keeps the plain one.
						if (level.CleanBadge && level.ParkingBadge && level.SpeedBadge) {
				
								NGUITools.SetActive (background, false);
								NGUITools.SetActive (backgroundGold, true);
								NGUITools.SetActive (backgroundLocked, false);
								NGUITools.SetActive (lockSprite, false);
				
								label.text = levelNumber.ToString ();
								// Light beige text (RGB 194, 180, 153 out of 255) sits on the gold
								// background; the other branch uses dark brown (58, 53, 39).
								label.color = new Color (194.0f / 255.0f, 180.0f / 255.0f, 153.0f / 255.0f);
				
						} else {
								NGUITools.SetActive (background, true);
								NGUITools.SetActive (backgroundGold, false);
								NGUITools.SetActive (backgroundLocked, false);
								NGUITools.SetActive (lockSprite, false);
				
								label.text = levelNumber.ToString ();
								label.color =  new Color (58.0f / 255.0f, 53.0f / 255.0f, 39.0f / 255.0f);
				
						}
						isLocked = false;
				} else {
						NGUITools.SetActive (background, false);
						NGUITools.SetActive (backgroundGold, false);
						NGUITools.SetActive (backgroundLocked, true);
						NGUITools.SetActive (lockSprite, true);
						// Locked buttons hide their number and every badge, whatever the level's
						// badge flags say.
						label.text = string.Empty;
						NGUITools.SetActive (cleanBadge, false);
						NGUITools.SetActive (parkingBadge, false);
						NGUITools.SetActive (speedBadge, false);
						isLocked = true;
				}
		}
}
