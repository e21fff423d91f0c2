/*
 * Drives the main menu panel. The Show*Back methods pick which back button is visible, hide the
 * open and close menu buttons, and close the menu by playing tween group 1 on this object.
 * ShowMenu restores the start view and restarts the menu camera. View names (start, modes) are
 * written to ScreenController, and the total earned stars are shown at Start. Help goes through
 * MenuController, with tween group 2 played on mainPanel.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{
		public GameObject mainPanel;
		public ModeInfoPopup infoPopup;
		public RemoveAdsButton removeAds;
		public UILabel starsCount;
		public GameObject back;
		public GameObject helpback;
		public GameObject levelback;
		public GameObject menuOpen;
		public GameObject menuClose;
		
		private static Menu _instance = null;
		public static Menu getInstance ()
		{
				// Returns null without caching when no GameObject named "Menu" exists, so the next
				// call searches again.
				if (_instance == null) {
						GameObject g = GameObject.Find ("Menu");
						if (g != null) {
								_instance = g.GetComponent<Menu> ();	
						} else {
								return null;
						}
				} 
		
				return _instance;
		}
		
		public void Start ()
		{
				int count = SingleLevel.getActiveStars ();
				starsCount.text = count.ToString ();
		}
		
		public void ShowLevelBack ()
		{
				NGUITools.SetActive (back, false);
				NGUITools.SetActive (levelback, true);
				NGUITools.SetActive (menuOpen, false);
				NGUITools.SetActive (menuClose, false);
				
				CloseMenu ();
		}
		
		public void ShowBack ()
		{
				ScreenController.getInstance ().menuCurrentSceneView = "modes";
				NGUITools.SetActive (back, true);
				NGUITools.SetActive (levelback, false);
				NGUITools.SetActive (menuOpen, false);
				NGUITools.SetActive (menuClose, false);
		
				CloseMenu ();
		}
		
		public void ShowHelpBack ()
		{
				NGUITools.SetActive (helpback, true);
				NGUITools.SetActive (levelback, false);
				NGUITools.SetActive (menuOpen, false);
				NGUITools.SetActive (menuClose, false);
		
				CloseMenu ();
		}
		
		public void ShowMenu ()
		{
				ScreenController.getInstance ().menuCurrentSceneView = "start";
				removeAds.Refresh ();
				infoPopup.Close ();
				NGUITools.SetActive (back, false);
				NGUITools.SetActive (helpback, false);
				NGUITools.SetActive (levelback, false);
				NGUITools.SetActive (menuOpen, true);
				NGUITools.SetActive (menuClose, true);
				// menuOpen is made fully opaque and menuClose fully transparent (alpha 0) each
				// time the menu opens.
				menuOpen.GetComponent<UI2DSprite> ().color = new Color (1, 1, 1, 1);
				menuClose.GetComponent<UI2DSprite> ().color = new Color (1, 1, 1, 0);
				MenuCamera.getInstance ().StartCamera ();
		}
		
		public void CloseMenu ()
		{
				NGUITools.SetActive (menuOpen, false);
				NGUITools.SetActive (menuClose, false);
				// A UIPlayTween built in code plays group 1 of this object and its children in
				// reverse (Play(false)).
				UIPlayTween myTween = new UIPlayTween ();
				myTween.tweenTarget = gameObject;
				myTween.tweenGroup = 1;
				myTween.includeChildren = true;
				myTween.Play (false);
		}
		
		/// <summary>
		/// Returns to the start view first, then has MenuController close help.
		/// </summary>
		public void CloseHelp ()
		{
				ShowMenu ();
				MenuController.getInstance ().closeHelp ();
		}
		
		public void ShowHelp ()
		{
				ShowHelpBack ();
				MenuController.getInstance ().showHelp ();
		
				UIPlayTween myTween = new UIPlayTween ();
				myTween.tweenTarget = mainPanel;
				myTween.tweenGroup = 2;
				myTween.includeChildren = true;
				myTween.Play (false);
		}
		
		/// <summary>
		/// Only refreshes the remove-ads button's visibility.
		/// </summary>
		public void purchaseSuccessful ()
		{
				removeAds.Refresh ();
		}
	
}
