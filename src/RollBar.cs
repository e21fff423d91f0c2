using UnityEngine;


public class RollBar : MonoBehaviour {
 public WheelCollider WheelL;
 public WheelCollider WheelR;
	
 private float AntiRoll = 500000.0f;
   
 /// <summary>
 /// Travel is the share of suspension compressed, 1 when airborne; the force grows with the
 /// left-right gap, e.g. 0.2 gap times 500000 gives 100000. It is applied to the wheels' body at each
 /// grounded wheel, along the debug ray drawn there.
 /// </summary>
 void FixedUpdate () {
	 WheelHit hit;
	 float travelL = 1.0f;
	 float travelR = 1.0f;
      
	 bool groundedL= WheelL.GetGroundHit(out hit);
	 if (groundedL)
		 travelL = (-WheelL.transform.InverseTransformPoint(hit.point).y - WheelL.radius) / WheelL.suspensionDistance;
      
	 bool groundedR= WheelR.GetGroundHit(out hit);
	 if (groundedR)
		 travelR = (-WheelR.transform.InverseTransformPoint(hit.point).y - WheelR.radius) / WheelR.suspensionDistance;
      
	 var antiRollForce = (travelL - travelR) * AntiRoll;
      
	 if (groundedL)
	 {
		 WheelL.attachedRigidbody.AddForceAtPosition(WheelL.transform.up * -antiRollForce, WheelL.transform.position);
		 Debug.DrawRay(WheelL.transform.position, WheelL.transform.up * -antiRollForce);
	 }
	 if (groundedR)
	 {
		 WheelR.attachedRigidbody.AddForceAtPosition(WheelR.transform.up * antiRollForce, WheelR.transform.position);
		 Debug.DrawRay(WheelR.transform.position, WheelR.transform.up * antiRollForce);
	 }
        
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
