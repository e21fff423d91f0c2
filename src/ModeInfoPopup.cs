/*
 * Shows details for one mode and acts on it. Open remembers the mode and whether it is free ride.
 * It then sets the backgrounds, buttons, lock icon and star panel for one of three cases: mode
 * locked, mode unlocked but truck locked, or both unlocked. The buy and play actions use the
 * remembered mode. Buying goes through PaymentSystem, and playing stores the mode on
 * ScreenController before loading preGame or opening the level list.
 */
using UnityEngine;

public class ModeInfoPopup : MonoBehaviour
{
		public SingleMode currentMode;
		private bool isCurrentFreeride;
		public ModeSelection modeSelection;
		public ModeLocked locked;
		public GameObject lockedIcon;
		public UILabel name;
		public UILabel description;
		public GameObject lockedBackground;
		public GameObject unlockedBackground;
		public GameObject lockedButtons;
		public GameObject unlockedButtons;
		public GameObject playButton;
		public GameObject[] difficulties;
		
		public void Open (SingleMode mode, bool isFreeride)
		{
				currentMode = mode;
				isCurrentFreeride = isFreeride;
				NGUITools.SetActive (gameObject, true);
	
				if (mode.unlocked) {
						if (!((Inapp)mode.truck).unlocked) {
								//Cannot be played - Must buy truck first
								NGUITools.SetActive (playButton, false);
								NGUITools.SetActive (lockedBackground, true);
								NGUITools.SetActive (unlockedBackground, false);
								NGUITools.SetActive (lockedButtons, false);
								NGUITools.SetActive (unlockedButtons, false);
								NGUITools.SetActive (lockedIcon, true);
								if (isFreeride) {
										NGUITools.SetActive (locked.gameObject, false);
								} else {
										NGUITools.SetActive (locked.gameObject, true);
										// While the truck is locked, the star panel shows total
										// stars against the mode's requirement, not progress
										// within the mode.
										locked.Init (SingleLevel.getActiveStars (), mode.starsNeeded);
								}
					
						} else {
								//All unlocked and can be played
								NGUITools.SetActive (playButton, true);
								NGUITools.SetActive (lockedBackground, false);
								NGUITools.SetActive (unlockedBackground, true);
								NGUITools.SetActive (lockedButtons, false);
								NGUITools.SetActive (unlockedButtons, true);
								NGUITools.SetActive (lockedIcon, false);
								if (isFreeride) {
										NGUITools.SetActive (locked.gameObject, false);
								} else {
										NGUITools.SetActive (locked.gameObject, true);
										// For a playable mode, the panel shows stars earned in
										// this mode out of the mode's total.
										locked.Init (mode.getActiveStars (), mode.getStars ());
								}
						}
				} else {
						NGUITools.SetActive (playButton, false);
						NGUITools.SetActive (lockedBackground, true);
						NGUITools.SetActive (unlockedBackground, false);
		
						// Unlock buttons appear only if the truck itself is unlocked; otherwise
						// none are shown.
						if (((Inapp)mode.truck).unlocked) {
								NGUITools.SetActive (lockedButtons, true);
						} else {
								NGUITools.SetActive (lockedButtons, false);
						}
		
						NGUITools.SetActive (unlockedButtons, false);
						NGUITools.SetActive (lockedIcon, true);
		
						if (isFreeride) {
								NGUITools.SetActive (locked.gameObject, false);
						} else {
								NGUITools.SetActive (locked.gameObject, true);
								locked.Init (SingleLevel.getActiveStars (), mode.starsNeeded);
						}
				}
		
				name.text = mode.name;
				description.text = mode.description;
				foreach (GameObject g in difficulties) {
						NGUITools.SetActive (g, false);
				}
		
				// The first mode.degree difficulty pips are lit, after all were hidden above.
				for (int i = 0; i < mode.degree; i++) {
						NGUITools.SetActive (difficulties [i], true);
				}
				
				

		}
		
		public void Close ()
		{
				NGUITools.SetActive (gameObject, false);
		}
		
		public void UnlockCurrentMode ()
		{
				// The remembered mode is cast to Inapp for the purchase, and this GameObject is
				// passed along with it.
				PaymentSystem.buyItem ((Inapp)currentMode, gameObject);
		}
		
		public void PlayCurrentMode ()
		{
				ScreenController.getInstance ().currentMode = currentMode;
				Close ();
				// Free ride goes straight to preGame; unlike ModeElement.OnClick, currentLevel is
				// not set here.
				if (isCurrentFreeride) {
						Application.LoadLevel ("preGame");
				} else {
						modeSelection.OpenLevels ();
				}
		}
		
		public void purchaseSuccessful ()
		{
				Close ();
				ModeSelection.getInstance ().RefreshModes ();
		}
}
