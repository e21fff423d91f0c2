/*
 * A click buys the selected truck through PaymentSystem and passes this GameObject along;
 * purchaseSuccessful refreshes the car selection.
 */
using UnityEngine;

public class VehicleBuy : MonoBehaviour
{
		public CarSelection carSelection;
		public SingleTruck truckSelected;
		
		void OnClick ()
		{
				Debug.Log ("BUY");
				Debug.Log (truckSelected.inappKey);
				PaymentSystem.buyItem (truckSelected, gameObject);
		}
		
		public void purchaseSuccessful ()
		{
				carSelection.Refresh ();
		}
}
