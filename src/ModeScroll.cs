/*
 * Moves a vertical truck list between three positions, 0 to 2. Each move stores the truck at that
 * index as ScreenController's current truck, updates the arrow buttons and springs the view to the
 * matching offset.
 */
using UnityEngine;

public class ModeScroll : MonoBehaviour
{
	
		public UIScrollView scrollView;
		public GameObject upArrow;
		public GameObject downArrow;
		
		public SingleTruck[] trucks;
		private int currentPosition;
	
		public void Start ()
		{
				scrollView = GetComponent<UIScrollView> ();
				UpdateControlls ();
		}
		
		public void SetPosition (int position)
		{
				ScreenController.getInstance ().currentTruck = trucks [position];
				currentPosition = position;
		}
		
		void moveDown ()
		{
				// Position 2 is the last stop, so trucks needs at least three entries.
				if (currentPosition < 2) {
						SetPosition (currentPosition + 1);
						UpdateScroll ();
				}
				
		}
		
		void moveUp ()
		{
				if (currentPosition > 0) {
						SetPosition (currentPosition - 1);
						UpdateScroll ();
				}
		}
		
		void UpdateControlls ()
		{
				// The up arrow hides at the top (0) and the down arrow hides at the bottom (2).
				if (currentPosition == 0) {
						NGUITools.SetActive (upArrow, false);
				} else {
						NGUITools.SetActive (upArrow, true);
				}
				
				if (currentPosition == 2) {
						NGUITools.SetActive (downArrow, false);
				} else {
						NGUITools.SetActive (downArrow, true);
				}
		}
		
		public void UpdateScroll ()
		{
				UpdateControlls ();
				// Positions are 600 units apart; for example, position 1 springs to y = 600 with
				// strength 6.
				SpringPanel.Begin (gameObject, new Vector3 (0, currentPosition * 600, 0), 6f);
		}
}
