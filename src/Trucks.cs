namespace Trucks
{
	/// <summary>
	/// The truck a SingleTruck stands for; the first three match Levels.TruckTypes in order.
	/// </summary>
	public enum TruckTypes
	{
		TRUCK_1,
		TRUCK_2,
		TRUCK_3,
		DISTANCE_TRUCK,
		SPEED_TRUCK,
		SPRINTER_TRUCK
	}
}
