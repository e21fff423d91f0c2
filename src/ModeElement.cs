/*
 * Draws one mode card and routes clicks on it. Start sets the name and difficulty pips. Refresh
 * picks a layout from two flags: the mode's own unlocked flag and its truck's, read by casting
 * mode.truck to Inapp. A click on a playable mode stores it on ScreenController, then either loads
 * the first level directly (free ride) or opens the level list. Otherwise the click opens the info
 * popup.
 */
using UnityEngine;

public class ModeElement : MonoBehaviour
{
		public bool isFreeride;
		public GameObject buyButton;
	
		public UILabel name;
		public SingleMode mode;
		public GameObject backgroundLocked;
		public GameObject backgroundUnlocked;
		public GameObject levelProgress;
		public ModeLocked locked;
		public StarSlider slider;
		public GameObject[] difficulties;
	
		private void Start ()
		{
				name.text = mode.name;
				foreach (GameObject g in difficulties) {
						NGUITools.SetActive (g, false);
				}
		
				// The first mode.degree pips are lit; for example, degree 2 turns on
				// difficulties[0] and difficulties[1].
				for (int i = 0; i < mode.degree; i++) {
						NGUITools.SetActive (difficulties [i], true);
				}
		
				Refresh ();
		}
	
		private void Update ()
		{
	
		}
	
		public void Refresh ()
		{
		
				// A mode is playable only when both the mode and its truck are unlocked; free ride
				// cards hide the star slider.
				if (mode.unlocked && ((Inapp)mode.truck).unlocked) {
						NGUITools.SetActive (buyButton, false);
						NGUITools.SetActive (levelProgress, false);
						NGUITools.SetActive (backgroundLocked, false);
						NGUITools.SetActive (backgroundUnlocked, true);
						if (!isFreeride) {
								NGUITools.SetActive (slider.gameObject, true);
								slider.Init (mode.getActiveStars (), mode.getStars ());
						} else {
								NGUITools.SetActive (slider.gameObject, false);
						}
							
						if (locked != null) {
								NGUITools.SetActive (locked.gameObject, false);
						}
				} else {
						// The buy button appears only when the truck is unlocked but the mode is
						// not.
						if (mode.unlocked || !((Inapp)mode.truck).unlocked) {
								NGUITools.SetActive (buyButton, false);
						} else {
								NGUITools.SetActive (buyButton, true);
						}
						NGUITools.SetActive (levelProgress, false);
						NGUITools.SetActive (backgroundLocked, true);
						NGUITools.SetActive (backgroundUnlocked, false);
						NGUITools.SetActive (slider.gameObject, false);
					
						if (locked != null) {
								NGUITools.SetActive (locked.gameObject, true);
								// Compares the player's total stars across all levels with the
								// stars this mode needs.
								locked.Init (SingleLevel.getActiveStars (), mode.starsNeeded);
						}
				}
		}
	
		public void OnClick ()
		{
				if (!mode.unlocked) {
						ModeSelection.getInstance ().OpenPopup (mode, isFreeride);
						ScreenController.getInstance ().menuCurrentSceneView = "levels";
				} else {
						if (((Inapp)mode.truck).unlocked) {
								ScreenController.getInstance ().currentMode = mode;
								if (!PlayerPrefs.HasKey ("access")) {
										MGAdsManager.getInstance ().ShowAd ("selectmode");
								}
								if (isFreeride) {
										// Free ride plays the mode's first level directly and
										// skips level selection.
										ScreenController.getInstance ().currentLevel = mode.levels [0];
										Application.LoadLevel ("preGame");
								} else {
										ModeSelection.getInstance ().OpenLevels ();
								}
						} else {
								ModeSelection.getInstance ().OpenPopup (mode, isFreeride);
						}
				}
		}
		
		public void ShowInfo ()
		{
				ModeSelection.getInstance ().OpenPopup (mode, isFreeride);
		}
		
		public void purchaseSuccessful ()
		{
				ModeSelection.getInstance ().RefreshModes ();
		}
	
}
