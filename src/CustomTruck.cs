using UnityEngine;

/// <summary>
/// Base of Truck: places the truck and its trailer, holds it still until it is driven and after the
/// level ends, switches its lights, and counts its contacts with the level's "Objective" into
/// GameController.checkpointsActive, which parking and the precision score read, and charges its
/// obstacle hits.
/// </summary>
public class CustomTruck : MonoBehaviour
{
	public Vector3 initTruckPosition;
	
	public GameObject trailer;
	
	public Trucks.TruckTypes newTruckType;
	
	public void moveTo(Transform target)
	{
		place(target.position, target.rotation);
	}
	
	/// <summary>
	/// Free ride start.
	/// </summary>
	public void moveToInit()
	{
		place(initTruckPosition, Quaternion.identity);
	}
	
	private void place(Vector3 position, Quaternion rotation)
	{
		GetComponent<JCar>().moveTo(position);
		transform.rotation = rotation;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
	}
	
	public void moveTrailerTo(Transform target)
	{
		trailer.transform.position = target.position;
		trailer.transform.rotation = target.rotation;
	}
	
	/// <summary>
	/// The hitched trailer lifts its leg and follows the truck, which may move again.
	/// </summary>
	public void connectTrailer()
	{
		trailer.GetComponent<Trailer>().disactivate();
		rigidbody.isKinematic = false;
		Debug.Log("Trailer connected");
	}
	
	/// <summary>
	/// The trailer is left standing on its leg.
	/// </summary>
	public void disconnectTrailer()
	{
		trailer.GetComponent<Trailer>().activate();
	}
	
	/// <summary>
	/// Back to the start of a level: still, engine idle so the next throttle starts the run again.
	/// </summary>
	public void restart()
	{
		JCar car = GetComponent<JCar>();
		car.enabled = true;
		car.isIdle = true;
		GetComponent<MobileCarController>().unsetThrottle();
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		rigidbody.isKinematic = true;
		if (trailer != null)
		{
			trailer.GetComponent<Trailer>().restart();
		}
		turnOffLights();
	}
	
	/// <summary>
	/// The run started: the truck moves freely.
	/// </summary>
	public void activate()
	{
		rigidbody.isKinematic = false;
	}
	
	/// <summary>
	/// The level ended: the truck stops and takes no more input.
	/// </summary>
	public void disable()
	{
		GetComponent<MobileCarController>().unsetThrottle();
		GetComponent<JCar>().enabled = false;
		rigidbody.velocity = Vector3.zero;
		rigidbody.isKinematic = true;
	}
	
	public void turnOnLights()
	{
		GetComponent<TruckLights>().turnRed();
	}
	
	public void turnOffLights()
	{
		GetComponent<TruckLights>().turnOff();
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.name == "Objective")
		{
			GameController.getInstance().checkpointsActive++;
		}
	}
	
	/// <summary>
	/// The count starts again from 0 with each start, so exits from before it don't take it below 0.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		if (col.name == "Objective" && GameController.getInstance().checkpointsActive > 0)
		{
			GameController.getInstance().checkpointsActive--;
		}
	}
	
	/// <summary>
	/// An obstacle hit costs its points once, as a hit with the trailer does.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Obstacle")
		{
			col.gameObject.GetComponent<Obstacle>().hit();
		}
	}
}
