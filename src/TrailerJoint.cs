using UnityEngine;

public class TrailerJoint : MonoBehaviour {
	
	public Truck truck;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	/// <summary>
	/// Only a collider named like this joint counts; the truck is frozen while connectTrailer runs.
	/// </summary>
	void OnTriggerEnter(Collider col){
		Debug.Log(col.name);
		if(col.name == gameObject.name)
		{
			truck.rigidbody.isKinematic = true;
			truck.GetComponent<Truck>().connectTrailer();
		}
	}
	
	void OnTriggerExit(Collider col){
		if(col.name == gameObject.name)
		{
		}
	}
}
