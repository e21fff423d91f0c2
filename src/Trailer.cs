/*
 * Switches a trailer between parked and free states. activate shows the leg and sign and makes the
 * body kinematic, disactivate undoes that, and restart zeroes motion and rotation.
 */
using UnityEngine;

public class Trailer : MonoBehaviour {
	
	public GameObject leg;
	public GameObject sign;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void restart(){
		gameObject.rigidbody.isKinematic = false;
		gameObject.rigidbody.velocity = Vector3.zero;
		gameObject.rigidbody.angularVelocity = Vector3.zero;
		gameObject.rigidbody.isKinematic = true;
		
		gameObject.transform.rotation = Quaternion.identity;
		NGUITools.SetActive(sign,false);
	}
	
	public void activate(){
		leg.SetActive(true);
		rigidbody.isKinematic = true;
		if(sign != null)
			NGUITools.SetActive(sign,true);
	}
	
	public void disactivate(){
		leg.SetActive(false);
		rigidbody.isKinematic = false;
		if(sign != null)
			NGUITools.SetActive(sign,false);
	}
	
	/// <summary>
	/// Obstacle.hit retags the obstacle, so each obstacle is charged only once per run.
	/// </summary>
	void OnCollisionEnter (Collision col){
		if(col.gameObject.tag == "Obstacle"){
			col.gameObject.GetComponent<Obstacle>().hit();
		}
	}
}
