/*
 * Shows either the active or the inactive art, depending on whether its truck is unlocked.
 */
using UnityEngine;

public class VehicleBadge : MonoBehaviour
{
		public GameObject active;
		public GameObject inactive;
		public SingleTruck truck;
		
		public void Refresh ()
		{
				if (truck.unlocked) {
						NGUITools.SetActive (active, true);
						NGUITools.SetActive (inactive, false);
				} else {
						NGUITools.SetActive (active, false);
						NGUITools.SetActive (inactive, true);
				}
		}
}
