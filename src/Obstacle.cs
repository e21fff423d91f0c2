using UnityEngine;

public class Obstacle : MonoBehaviour {
	
	public int points = 5;
	Vector3 tmpPosition;
	Quaternion tmpRotation;
	// Use this for initialization
	void Awake () {
		// Saves the spawn pose so restart can put the obstacle back.
		tmpPosition = gameObject.transform.position;
		tmpRotation = gameObject.transform.rotation;
		
		Levels.getInstance().addObstalce(this);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// A hit costs the obstacle's points once: it is retagged until restart.
	/// </summary>
	public void hit(){
		Debug.Log("Remove Points");
		GameController.getInstance().setFailTime(points);
		UIObstacle.getInstance().showUI(points);
		gameObject.tag = "Obstacle_Done";
	}
	
	public void restart(){
		// Restores the tag so a hit after restart costs points again.
		gameObject.tag = "Obstacle";
		gameObject.transform.position = tmpPosition;
		gameObject.transform.rotation = tmpRotation;
		
		// Kinematic bodies keep no velocity, so only dynamic ones are zeroed.
		if(gameObject.rigidbody && !gameObject.rigidbody.isKinematic){
			gameObject.rigidbody.velocity = Vector3.zero;
			gameObject.rigidbody.angularVelocity = Vector3.zero;
		}
	}
}
