/*
 * On Awake, sets the inherited initTruckPosition to a fixed world position chosen by truckObject's
 * type; a type not listed leaves it unchanged.
 */
using UnityEngine;

public class Truck : CustomTruck
{
		public SingleTruck truckObject;
		
		private void Awake ()
		{
				switch (truckObject.truck) {
				case Trucks.TruckTypes.DISTANCE_TRUCK:
						initTruckPosition = new Vector3 (-423.3172f, 0.2557478f, 127.3268f);
						break;
				case Trucks.TruckTypes.SPEED_TRUCK:
						initTruckPosition = new Vector3 (-423.8903f, 0.244609f, 89.41358f);
						break;
				case Trucks.TruckTypes.SPRINTER_TRUCK:
						initTruckPosition = new Vector3 (203.1217f, 6.191225f, 130.3776f);
						break;
				}
		}
}
