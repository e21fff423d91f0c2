/*
 * Turns an on-screen steering wheel by touch drag and feeds its angle to the truck. While pressed,
 * the touch's change in angle around the wheel centre is added to wheelAngle, clamped to plus or
 * minus maximumAngle. When released, the wheel spins back toward zero at wheelFreeSpeed degrees
 * per second.
 */
using UnityEngine;
using System.Collections.Generic;


public class SteeringWheelKZ : MonoBehaviour {
	
	private Camera cam;
	private Vector3 pos;
	public MobileCarController truck;
	private bool isDrag = false;
	private float lastAngle = 0.0f;
    private float sumAngle = 0.0f;
    private float rightAngle = 0.0f;
    private int wheelDir = 0;
	
	public float wheelAngle;
	public float wheelTempAngle;
	public float maxTurnAngle = 20;
	public float maximumAngle = 700;
	public float wheelFreeSpeed = 200;
	public bool firstClick = true;
	
	// Use this for initialization
	void Start () {		
	cam = GameObject.Find("Camera").GetComponent<Camera>();
	pos = cam.WorldToScreenPoint(gameObject.transform.position);
		
	truck = GameController.getInstance().truck.GetComponent<MobileCarController>();
	}
	
	/// <summary>
	/// Setting firstClick makes the next dragged frame record a fresh baseline angle, so a new
	/// press does not jump the wheel.
	/// </summary>
	void OnPress (bool isDown){
		isDrag = isDown;
		firstClick = isDrag;
		Debug.Log("ONPRESS : " + isDown);
	}
	

	
	void Update () {
		if(isDrag)
		{			
			Vector3 hittest = Vector3.zero;
			Ray ray = UICamera.currentCamera.ScreenPointToRay(Input.mousePosition);
			// Uses the last touch whose current object has this object's name; if there is none,
			// hittest stays at zero.
			foreach ( KeyValuePair<int, UICamera.MouseOrTouch> i in UICamera.mTouches){
				if(i.Value.current != null && i.Value.current.name == gameObject.name)
				{
					hittest = new Vector3(i.Value.pos.x,i.Value.pos.y,0);
				}
			}
			
			RaycastHit ht = new RaycastHit();
			if(UICamera.Raycast(hittest, ref ht)){ 

				// current circle angle
				Vector3 current = (transform.position - ht.point).normalized;
				
				if(firstClick)
				{
					firstClick = false;
					wheelTempAngle = Vector3.Angle(new Vector3(0,-1,0), current);
				}
				
				// The angle from straight down is always between 0 and 180. Which side of the
				// centre the touch is on decides whether the change is subtracted or added.
				float wheelDif = Vector3.Angle(new Vector3(0,-1,0), current);
				
				if(Vector2.Distance(ht.point, transform.position) > .2)
				{
				if((transform.position - ht.point).x < 0)
				{
					wheelAngle -= (wheelDif) - wheelTempAngle;
				}else{
					wheelAngle += (wheelDif) - wheelTempAngle;
				}
				}
				
				if(wheelAngle > maximumAngle) {
					wheelAngle = maximumAngle;
				}else if(wheelAngle < -maximumAngle) {
					wheelAngle = -maximumAngle;
				
				}
				
				
					wheelTempAngle = wheelDif;
				

				transform.rotation = Quaternion.Euler(0, 0, wheelAngle);
			}
			
		}else{
			
			truck.unsetSteerRight();
			truck.unsetSteerLeft();
			
			// For example, with wheelFreeSpeed 200 at 60 fps each step is about 3.33, so an angle
			// of 10 goes to 6.67, then 3.33. It snaps to 0 once a step would pass zero.
			if(!Mathf.Approximately(0, wheelAngle)) 
			{
				float delta = wheelFreeSpeed * Time.deltaTime;
				
				if (Mathf.Abs(delta) > Mathf.Abs(wheelAngle)) 
				{
					wheelAngle = 0;
				}
				else 
				{
					if (wheelAngle > 0) 
					{
						wheelAngle -= delta;
					} else 
					{
						wheelAngle += delta;
					}
				}

				transform.rotation = Quaternion.Euler(0, 0, wheelAngle);
			}
		}
		
		
		// For example, a wheelAngle of 350 with maximumAngle 700 sends -0.5.
		truck.setSteerValue(-wheelAngle / maximumAngle);
	}
}
