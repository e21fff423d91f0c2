/*
 * Offers two ways past a level. buy calls skipLevel directly, while watch shows the "skip" ad and
 * moves to the next skipped level when MGAdsManager reports the ad as displayed.
 */
using UnityEngine;

public class SkipPanel : MonoBehaviour
{
		public UILabel priceLabel;
		
		public void buy ()
		{
				hidePopup ();
				GameController.getInstance().skipLevel();		
		}
		
		public void watch ()
		{
				hidePopup ();
				priceLabel.text = string.Empty;
				// Unsubscribing first keeps a single handler even if watch runs twice;
				// OnAdDisplayed removes itself after firing.
				MGAdsManager.OnAdDisplayed -= OnAdDisplayed;
				MGAdsManager.OnAdDisplayed += OnAdDisplayed;
				MGAdsManager.getInstance ().ShowAd ("skip");
		}
		
		public void showPopup ()
		{
				NGUITools.SetActive (gameObject, true);	
		}
		
		public void hidePopup ()
		{
				NGUITools.SetActive (gameObject, false);	
		}
		
		public void OnVideoFinished (bool ad_shown)
		{
				if(ad_shown){
						GameController.getInstance().nextSkipedLevel();		
				}
		}
		
		public void OnAdDisplayed(){
					MGAdsManager.OnAdDisplayed -= OnAdDisplayed;
					GameController.getInstance().nextSkipedLevel();
		}
}
