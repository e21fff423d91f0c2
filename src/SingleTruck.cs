using UnityEngine;

/// <summary>
/// A truck of the menus. Bought, granted by progress, or unlocked once the stars earned reach
/// starsNeeded (0 means always).
/// </summary>
public class SingleTruck : Inapp
{
	public Trucks.TruckTypes truck;
	
	/// <summary>
	/// 1-based position among the trucks.
	/// </summary>
	public int num;
	
	public int starsNeeded;
	
	public override bool unlocked {
		get {
			return base.unlocked || SingleLevel.getActiveStars() >= starsNeeded;
		}
	}
}
