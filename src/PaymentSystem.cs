using UnityEngine;

/// <summary>
/// Buys and restores items through the app store, showing each step on the BuyInfoPopup of the panel
/// given to SetInfoPopup. A paid item reaches the receiver as the message it handles.
/// </summary>
public class PaymentSystem
{
	private static BuyInfoPopup infoPopup;
	
	public static void SetInfoPopup(GameObject panel)
	{
		infoPopup = panel.GetComponent<BuyInfoPopup>();
	}
	
	/// <summary>
	/// A paid item is unlocked and the receiver gets purchaseSuccessful.
	/// </summary>
	public static void buyItem(Inapp item, GameObject receiver)
	{
		if (buy(item.inappKey))
		{
			item.unlocked = true;
			receiver.SendMessage("purchaseSuccessful");
		}
	}
	
	/// <summary>
	/// Products sold by name store nothing here: the receiver's handler stores what it unlocks.
	/// </summary>
	public static void buyItem(string product, GameObject receiver)
	{
		if (buy(product))
		{
			receiver.SendMessage(handler(product));
		}
	}
	
	private static string handler(string product)
	{
		switch (product)
		{
		case "unlock_rain_levels":
		case "unlock_snow_levels":
			return "gotoSelectedLevels";
		case "unlock_all_levels":
			return "unlockAllLevels";
		case "all_mode_unlock":
			return "unlockAllModes";
		case "remove_ads":
			return "removeAds";
		default:
			// freeride_mode_unlock, extreme_mode_unlock, kids_mode_unlock, crash_safe_mode_unlock
			return "unlockMode";
		}
	}
	
	private static bool buy(string product)
	{
		if (!connect())
		{
			return false;
		}
		if (!Store.purchase(product))
		{
			showStatus("buy_error");
			return false;
		}
		showStatus("end");
		return true;
	}
	
	public static void restorePayments()
	{
		restorePayments(null);
	}
	
	/// <summary>
	/// Unlocks each item the store gives back; the receiver, if any, gets purchaseSuccessful.
	/// </summary>
	public static void restorePayments(GameObject receiver)
	{
		if (!connect())
		{
			return;
		}
		int restored = 0;
		foreach (string product in Store.restore())
		{
			Inapp item = Inapp.getItem(product);
			if (item != null)
			{
				item.unlocked = true;
				restored++;
			}
		}
		if (restored == 0)
		{
			showStatus("buy_error");
			return;
		}
		showStatus("end");
		if (receiver != null)
		{
			receiver.SendMessage("purchaseSuccessful");
		}
	}
	
	/// <summary>
	/// Shows "pending", then the internet error when the store can't be reached.
	/// </summary>
	private static bool connect()
	{
		showStatus("pending");
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			showStatus("internet_error");
			return false;
		}
		return true;
	}
	
	private static void showStatus(string status)
	{
		if (infoPopup != null)
		{
			infoPopup.changeStatus(status);
		}
	}
}
