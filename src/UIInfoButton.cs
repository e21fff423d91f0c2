using UnityEngine;

/// <summary>
/// Info button of the truck carousel: its ShowTruckInfo shows the truck selected.
/// </summary>
public class UIInfoButton : MonoBehaviour
{
	public void UpdateTruckSelection(Levels.TruckTypes truck)
	{
		GetComponent<ShowTruckInfo>().truckType = truck;
	}
}
