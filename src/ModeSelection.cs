/*
 * Coordinates the mode screen. It refreshes every ModeElement, VehicleBadge and BuyVehicle under
 * it, opens the info popup and switches to the level list. The instance is found by the GameObject
 * name "ModeSelection" and cached.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour
{
		public ModeScroll scroll;
		public ModeInfoPopup popup;
		public LevelsSelection levelsSelection;
		
		public BuyVehicle[] buyButtons;
		
		private static ModeSelection _instance = null;
		public static ModeSelection getInstance ()
		{
				if (_instance == null) {
						_instance = GameObject.Find ("ModeSelection").GetComponent<ModeSelection> ();
				} 
		
				return _instance;
		}
		
		public void RefreshModes ()
		{
				ModeElement[] modes = GetComponentsInChildren<ModeElement> ();
				foreach (ModeElement mode in modes) {
						mode.Refresh ();
				}
		}
		
		public void RefreshTrucks ()
		{
				VehicleBadge[] trucks = GetComponentsInChildren<VehicleBadge> ();
				foreach (VehicleBadge truck in trucks) {
						truck.Refresh ();
				}
				
				foreach (BuyVehicle button in buyButtons) {
						button.Refresh ();
				}
		}
	
		public void OnFinished ()
		{
				// After a forward play of this object's TweenAlpha, the scroll jumps to the
				// current truck (num 1 gives position 0). Cards and truck badges are refreshed
				// after either direction.
				TweenAlpha forward = GetComponent<TweenAlpha> ();
				if (forward.direction == AnimationOrTween.Direction.Forward) {
						scroll.SetPosition (ScreenController.getInstance ().currentTruck.num - 1);
						scroll.UpdateScroll ();
				}
		
				RefreshModes ();
				RefreshTrucks ();
		}
		
		public void OpenLevels ()
		{
				// Hides this screen by playing its tween group 0 in reverse, then activates the
				// levels panel before playing its group 0 forward.
				UIPlayTween modes = new UIPlayTween ();
				modes.tweenGroup = 0;
				modes.tweenTarget = gameObject;
				modes.Play (false);
		
				Menu.getInstance ().ShowLevelBack ();
				NGUITools.SetActive (levelsSelection.gameObject, true);
				UIPlayTween tween = new UIPlayTween ();
				tween.tweenGroup = 0;
				tween.tweenTarget = levelsSelection.gameObject;
				tween.Play (true);
		
				// The levels panel is filled only after it has been activated.
				levelsSelection.Init ();
		}
		
		public void OpenPopup (SingleMode mode, bool isFreeride)
		{
				popup.Open (mode, isFreeride);
		}
	
}
