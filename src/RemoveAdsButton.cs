/*
 * Hides itself once the remove-ads item is unlocked or an "access" key exists in PlayerPrefs;
 * otherwise a click buys that item through PaymentSystem.
 */
using UnityEngine;

public class RemoveAdsButton : MonoBehaviour
{
	
		public Inapp removeAdsObject;
		
		public void Awake ()
		{
				Refresh ();
		}
		
		public void Refresh ()
		{
				if (removeAdsObject.unlocked || PlayerPrefs.HasKey ("access")) {
						NGUITools.SetActive (gameObject, false);
				} else {
						NGUITools.SetActive (gameObject, true);	
				}
		}
		
		void OnClick ()
		{
				PaymentSystem.buyItem (removeAdsObject, gameObject);
		}
		
		public void purchaseSuccessful ()
		{
				Refresh ();
		}
	
}
