/*
 * Eases the object toward a target for about one second after moveTo or moveToOrigin, where origin
 * is the position captured in Start.
 */
using UnityEngine;

public class UICameraAnchor : MonoBehaviour {
	
	bool isMoving = false;
	Vector3 targetPosition = Vector3.zero;
	Vector3 origin = Vector3.zero;
	float timer = 0;
	
	// Use this for initialization
	void Start () {
		origin = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if(isMoving){
			// Lerping by deltaTime closes that fraction of the remaining gap each frame, so
			// roughly a third of the distance is left when motion stops after one second.
			transform.position = Vector3.Lerp( transform.position, targetPosition, Time.deltaTime);
			timer += Time.deltaTime;
			
			if(timer > 1){
				timer = 0;
				isMoving = false;
			}
		}
	}
	
	public void moveTo(Vector3 target){
		targetPosition = target;
		isMoving = true;
	}
	
	public void moveToOrigin(){
		targetPosition = origin;
		Debug.Log("MOVE TO ORIGIN");
		isMoving = true;
	}
}
