/*
 * Buy button for one truck: it starts the truck's purchase, hides itself once the truck is
 * unlocked, and refreshes ModeSelection's modes and trucks after a purchase.
 */
using UnityEngine;

public class BuyVehicle : MonoBehaviour {
	
	public SingleTruck truck;
	
	void OnClick()
	{	
		PaymentSystem.buyItem(truck, gameObject);
	}
	
	public void Refresh()
	{
		if (truck.unlocked)
		{
			NGUITools.SetActive(this.gameObject, false); 
		}
		else
		{
			NGUITools.SetActive(this.gameObject, true); 
		}
	}
	
	public void purchaseSuccessful()
	{
		ModeSelection.getInstance().RefreshModes();
		ModeSelection.getInstance().RefreshTrucks();
	}
}
