/*
 * Hidden at Start if the access flag exists; a click buys remove_ads for this object, and
 * removeAds saves the flag and hides it.
 */
using UnityEngine;

public class RemoveAds : MonoBehaviour {
	
	// Use this for initialization
	void Start () {	
			if (PlayerPrefs.HasKey("access")) 
		{
			NGUITools.SetActive(gameObject, false);	
		}
	}

	private void OnClick () 
    {
        PaymentSystem.buyItem("remove_ads", gameObject);
 
    }

    public void removeAds()
    {
        PlayerPrefs.SetInt("access", 1);

        NGUITools.SetActive(gameObject, false);	
    }
}
