/*
 * Shows one level button. SetLevel stores a SingleLevel, and Refresh redraws the name, number,
 * lock, backgrounds, badge and star sprites from it. A click on an unlocked level records the
 * level and loads the preGame scene.
 */
using UnityEngine;

public class LevelElement : MonoBehaviour
{
		
		public GameObject locked;
		public UILabel levelNumber;
		public GameObject backgroundLocked;
		public GameObject backgroundUnlocked;
		public GameObject badge;
		
		public UI2DSprite[] stars;
		public Sprite activeStar;
		public Sprite inactiveStar;
		private SingleLevel level;
		
		public void SetLevel (SingleLevel lvl)
		{
				
				level = lvl;
				Refresh ();
		}
		
		public void Refresh ()
		{
				// The GameObject is named from level.number, while the label shows
				// level.levelNumber.
				name = level.number.ToString ();
				levelNumber.text = "#" + level.levelNumber.ToString ();
				// The badge starts hidden and is shown again only for unlocked levels with at
				// least one star.
				NGUITools.SetActive (badge, false);
				if (level.unlocked) {
						NGUITools.SetActive (locked, false);
						foreach (UI2DSprite s in stars) {
								NGUITools.SetActive (s.gameObject, true);
								s.sprite2D = inactiveStar;
						}
						if (level.stars > 0) {
								NGUITools.SetActive (badge, true);
								NGUITools.SetActive (backgroundLocked, false);
								NGUITools.SetActive (backgroundUnlocked, true);
								// Lights the first level.stars sprites; for example, 2 stars turn
								// stars[0] and stars[1] to activeStar and leave the rest inactive.
								for (int i = 0; i < level.stars; i++) {
										stars [i].sprite2D = activeStar;
								}
						} else {
								NGUITools.SetActive (backgroundLocked, true);
								NGUITools.SetActive (backgroundUnlocked, false);
						}
						
				} else {
						NGUITools.SetActive (locked, true);
						NGUITools.SetActive (backgroundLocked, true);
						NGUITools.SetActive (backgroundUnlocked, false);
						foreach (UI2DSprite s in stars) {
								NGUITools.SetActive (s.gameObject, false);
						}
				}
		}
		
		public void OnClick ()
		{
				if (level.unlocked) {
						// An ad is shown before entering the level only when no "access" key is
						// stored in PlayerPrefs.
						if (!PlayerPrefs.HasKey ("access")) {
								MGAdsManager.getInstance ().ShowAd ("selectlevel");
						}
					
						// The chosen level is kept on ScreenController before the scene switch.
						ScreenController.getInstance ().currentLevel = level;
						Application.LoadLevel ("preGame");
				} else {
					
				}
		}
	
	
	
}
