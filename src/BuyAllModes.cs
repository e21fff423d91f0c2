/*
 * Buy button that starts the purchase of the allModes item for the info popup's object.
 */
using UnityEngine;

public class BuyAllModes : MonoBehaviour {
	
	public Inapp allModes;
	public ModeInfoPopup info;
	
	public void OnClick()
	{
		PaymentSystem.buyItem(allModes, info.gameObject);
	}
}
