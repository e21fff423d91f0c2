/*
 * Drives a six-wheeled vehicle with Unity WheelColliders. Start builds one collider per wheel
 * transform, hooks the outer wheels to the two roll bars and sets the centre of mass. Each physics
 * step reads player input or the steerNew/accelNew overrides, and may change gear in automatic
 * mode. It then averages the driven-wheel RPM into an eased engine RPM and looks up an efficiency
 * factor. From that it sets the motor torque, brakes and steering, positions the visible wheels
 * and sets the engine sound pitch. OnGUI shows speed, RPM and gear.
 */
using System;
using UnityEngine;

public enum JWheelDrive
{
	Front = 0,
	Back = 1,
	All = 2
}

public class JCar : MonoBehaviour
{
	class WheelData
	{
		public Transform transform;
		public GameObject go;
		public WheelCollider col;
		public Vector3	startPos;
		public float rotation;
		public float maxSteer;
		public bool  motor;
	}

	public GameObject checkForActive;
	
	public float	suspensionDistance = 0.2f;
	public float	springs = 1000;
	public float	dampers = 2;
	public float	wheelRadius = 0.1f;
	public float	torque = 100;
	public float	brakeTorque = 2000;
	public float	wheelWeight = 3;		// 3 = rim + alu
	public float	maxSteerAngle = 30;
	public float	shiftDownRPM = 1500;
	public float	shiftUpRPM = 2500;
	public float	idleRPM = 500;
	public float	fwdStiffness = 0.1f;
	public float	swyStiffness = 0.1f;
	public float[]	gears = new float[]{-10,9,6,4.5f, 3,2.5f};
	public bool		automatic = true;
	public float	killEngineSoundTimeout = 3;
	public RollBar	frontBar;
	public RollBar	backBar;
	public GameObject container;
	
	public Transform	wheelFR;
	public Transform	wheelFL;
	public Transform	wheelBR;
	public Transform	wheelBL;
	public Transform	wheelBR2;
	public Transform	wheelBL2;
	public Transform	shiftCentre;
	public JWheelDrive	wheelDrive;
	public float steerNew;
	public float accelNew;
	
	float[] efficiencyTable = new float[]{0.6f,0.65f,0.7f,0.75f,0.8f,0.85f,0.9f,1,1,0.95f,0.8f,0.7f,0.6f,0.5f,0.45f,0.4f,0.36f,0.33f,0.3f,0.2f,0.1f,0.05f};
	float efficiencyTableStep = 250;
	float currentAngle;
	WheelData[]	wheels;
	int currentGear = 1;
	AudioSource audioSource;
	float shiftDelay;
	float wantedRPM;
	float motorRPM;
	public bool isIdle = true;
	float killEngine;
	
	/// <summary>
	/// Creates a child object at the wheel's position with a WheelCollider on it, and stores the
	/// wheel's start position so the wheel can drop to its suspension limit when it is airborne. An
	/// unassigned wheel throws, which stops Start.
	/// </summary>
	WheelData SetWheelParams(Transform wheel, float maxSteer, bool motor)
	{
		if(wheel == null)
		{
			throw new Exception("wheel not connected to script!");	
		}
		
		WheelData data = new WheelData();
		
		GameObject go = new GameObject("WheelCollider");
		go.transform.parent = transform;
		go.transform.position = wheel.position;
		
		WheelCollider col = go.AddComponent(typeof(WheelCollider)) as WheelCollider;
		col.motorTorque = 0;
		
		data.transform = wheel;
		data.go = go;
		data.col = col;
		data.startPos = go.transform.localPosition;
		data.maxSteer = maxSteer;
		data.motor = motor;

		return data;
	}
	
	void Start()
	{
		wheels = new WheelData[6];
		// set wheels in array so we don't have to write code for each
		bool motor1 = wheelDrive == JWheelDrive.Front || wheelDrive == JWheelDrive.All;
		bool motor2 = wheelDrive == JWheelDrive.All || wheelDrive == JWheelDrive.Back;
		
		wheels[0] = SetWheelParams( wheelFR, maxSteerAngle, motor1);
		wheels[1] = SetWheelParams( wheelFL, maxSteerAngle, motor1);
		wheels[2] = SetWheelParams( wheelBR, 0, motor2);
		wheels[3] = SetWheelParams( wheelBL, 0, motor2);
		wheels[4] = SetWheelParams( wheelBR2, 0, motor2);
		wheels[5] = SetWheelParams( wheelBL2, 0, motor2);
		// Both roll bars must be assigned, because their wheels are set here with no null check.
		frontBar.WheelL = wheels[1].col;
		frontBar.WheelR = wheels[0].col;
		backBar.WheelL = wheels[3].col;
		backBar.WheelR = wheels[2].col;
		
		// configure wheels
		foreach(WheelData data in wheels)
		{
			WheelCollider w = data.col;
			
			w.suspensionDistance = suspensionDistance;
			// spring adjustments
			   JointSpring js = w.suspensionSpring;
			   js.spring = springs;
			   js.damper = dampers;
			w.suspensionSpring = js;
			
			// wheel adjustments
			w.radius = wheelRadius;
			w.mass = wheelWeight;												

			WheelFrictionCurve friction = w.forwardFriction;
			   friction.asymptoteValue = 10000;
			   friction.extremumSlip = 2;
			   friction.asymptoteSlip = 20;
			   friction.stiffness = fwdStiffness;
			w.forwardFriction = friction;
			
			friction = w.sidewaysFriction;
			   friction.asymptoteValue = 10000;
			   friction.asymptoteSlip = 2;
			   friction.stiffness = swyStiffness;
			w.sidewaysFriction = friction;	
		}
		
		Debug.Log(shiftCentre.position);
		Debug.Log(rigidbody.centerOfMass);
		// shiftCentre is turned into the car's local space because centerOfMass is a local-space
		// value.
		rigidbody.centerOfMass = transform.InverseTransformPoint(shiftCentre.position);

		audioSource = GetComponent(typeof(AudioSource)) as AudioSource;
		if(audioSource == null)
		{
			Debug.Log("No audio source, add one to the car with looping engine noise (but can be turned off");
		}
	}
	
	void Update()
	{
		// switch gears
		if(Input.GetKeyDown(KeyCode.PageUp))
		{
			ShiftUp();
		}

		if(Input.GetKeyDown(KeyCode.PageDown))
		{
			ShiftDown();
		}

	}
	
	public void ShiftUp()
	{
		float now = Time.timeSinceLevelLoad;
		if(now < shiftDelay)
		{
			return;
		}

		// Gear 0 is the reverse ratio (-10) and the last index is the top gear. Shifting up locks
		// further shifts for 1 second, while shifting down locks them for 0.1 second.
		if(currentGear < gears.Length-1)
		{
			currentGear += 1;
			shiftDelay = now + 1;
		}
	}

	public void ShiftDown()
	{
		float now = Time.timeSinceLevelLoad;
		if(now < shiftDelay)
		{
			return;
		}

		if(currentGear > 0)
		{
			currentGear -= 1;
			shiftDelay = now + 0.1f;
		}
	}
	
	private void up() {
		accelNew = 1;
	}
	
	private void left() {
		steerNew = -1;
	}
	
	private void right() {
		steerNew = 1;
	}
	
	public void moveTo(Vector3 pos) {
		transform.position = pos;
		if( container != null) {
			container.transform.position = pos;
		}
	}
	
	// Apply forces in the physics loop

	void FixedUpdate()
	{
		float delta = Time.fixedDeltaTime;
		
		float wheelAxis = 0;
		float wheelAccelAxis = 0;

		bool brake = false;

		if (checkForActive == null || checkForActive.active) {
			wheelAxis = Input.GetAxis("Horizontal");
			wheelAccelAxis = Input.GetAxis("Vertical");
			brake = Input.GetButton("Jump");
		}
		
		if (steerNew != 0) {
			wheelAxis = steerNew;
		}
		
		if (accelNew != 0) {
			wheelAccelAxis = accelNew;
		}
		
		// The first nonzero throttle marks the run as started, once a run: CustomTruck.restart sets
		// isIdle again for the next one.
		if (wheelAccelAxis != 0 && isIdle) {
			isIdle = false;
			GameController.getInstance().changeStatus(GameController.status.RUNNING);	
		}
		// put it into some sort of reasonable gear...
		if( automatic)
		{
			// Negative throttle in first gear drops into reverse (gear 0), and positive throttle
			// in reverse returns to first gear. Otherwise the car shifts up above shiftUpRPM with
			// throttle applied, and shifts down below shiftDownRPM while in a gear above 1.
			if(currentGear == 1 && wheelAccelAxis < 0)
			{
				ShiftDown();
			}
			else if(currentGear == 0 && wheelAccelAxis > 0)
			{
				ShiftUp();
			}
			else if(automatic && motorRPM > shiftUpRPM && wheelAccelAxis > 0)
			{
				ShiftUp();
			}
			else if(automatic && motorRPM < shiftDownRPM && currentGear > 1)
			{
				ShiftDown();
			}
		}

		// In reverse the throttle is inverted, so holding back gives positive throttle, and the
		// negative ratio then turns this into backward torque rather than braking.
		if(automatic && currentGear == 0)
		{
			wheelAccelAxis = -wheelAccelAxis;
		}
		
		// brake / reverse
		if(wheelAccelAxis < 0)
		{
			brake = true;
			wheelAccelAxis = 0;
			wantedRPM = 0;
		}
		
		// simulate 10:1 gearbox
		wantedRPM = (5500 * wheelAccelAxis) * .1f + wantedRPM * 0.9f;
		
		float rpm = 0;
		int motorGrounded = 0;
		bool motorGroundedNormal  = false;
		
		// do wheel alignment + sounds + audio
		foreach(var data in wheels)
		{
			WheelCollider col= data.col;

			// average rpm
			if(data.motor)
			{
				rpm += col.rpm;
				motorGrounded += 1;
			}
			
			// update rotation
			data.rotation = Mathf.Repeat(data.rotation + delta * col.rpm * 360 / 60, 360 );
			data.transform.localRotation = Quaternion.Euler(data.rotation,col.steerAngle,0);
			
			// set visual position after physics update
			Vector3 lpos = data.transform.localPosition;
			WheelHit hit;
			if(col.GetGroundHit(out hit) == true)
			{
				// this works but only for cubes rotated on Z
				lpos.y -= Vector3.Dot (data.transform.position - hit.point, transform.up) - col.radius;
				motorGroundedNormal = motorGroundedNormal || (data.motor);
			}
			else
			{
				lpos.y = data.startPos.y - suspensionDistance;
			}
			data.transform.localPosition = lpos;
		}
		
		// average
		if(motorGrounded > 1)
		{
			rpm /= motorGrounded;
		}
		
		// ease in to the new rpm
		motorRPM = 0.95f * motorRPM + 0.05f * Mathf.Abs(rpm * gears[currentGear]);
		
		if( motorRPM > 5500)
		{
			motorRPM = 5500;
		}
		// Each table entry covers 250 RPM, so 2600 RPM gives index 10 (factor 0.8). The 5500 cap
		// gives index 22, which is clamped to the last entry, 21.
		int index = (int)(motorRPM / efficiencyTableStep);
		if(index >= efficiencyTable.Length)
		{
			index = efficiencyTable.Length-1;
		}
		if(index < 0)
		{
			index = 0;
		}
		
		// update torque:
		float newTorque = torque * gears[currentGear] * efficiencyTable[index];

		// update wheels
		foreach(WheelData data in wheels)
		{
			WheelCollider col = data.col;
			
			// update wheel physics
			if(data.motor)
			{
				// A driven wheel that already spins faster than the target loses all motor torque.
				// Otherwise its torque eases 10% toward the new torque each step.
				if(Mathf.Abs(col.rpm) > Mathf.Abs(wantedRPM))
				{
					col.motorTorque = 0;
				}
				else
				{
					float curTorque = col.motorTorque;
					col.motorTorque = curTorque * 0.9f + newTorque * 0.1f;
				}
				col.brakeTorque = brake == true ? brakeTorque : 0;
			}
			
			// steering...
			if(data.maxSteer != 0)
			{
				// smooth turning.
				col.steerAngle = Mathf.Lerp(currentAngle, wheelAxis * data.maxSteer,Time.deltaTime);
				currentAngle = col.steerAngle;
			}
		}
		
		// deal with engine audio etc
		if(audioSource != null)
		{
			// Pitch rises by 2.5 over the range from idle to the shift-up RPM and is clamped
			// between 1 and 10. With the defaults, 1500 RPM gives 1 + 0.5 × 2.5 = 2.25.
			float audioPitch = Mathf.Clamp(1 + ((motorRPM - idleRPM) / (shiftUpRPM - idleRPM)) * 2.5f, 1,10);
			audioSource.pitch = audioPitch;
			
			if(motorRPM > 100)
			{
				if(audioSource.isPlaying == false)
				{
					audioSource.Play();
				}
				// The sound keeps playing for killEngineSoundTimeout seconds after the RPM last
				// went above 100.
				killEngine = Time.time + killEngineSoundTimeout;
			}
			else
			{
				if(audioSource.isPlaying == true && Time.time > killEngine)
				{
					audioSource.Stop();
				}
			}
		}
	}
	
	public void OnGUI()
	{
		if (checkForActive == null || checkForActive.active) {
			// Velocity in metres per second times 3.6 gives km/h.
			float speed = rigidbody.velocity.magnitude * 3.6f;
			
			string s = "Speed " + speed.ToString("f0")+"Km/H, "+motorRPM.ToString("f0") + "RPM, gear "+currentGear;
			
			GUILayout.BeginArea(new Rect(Screen.width - 250 - 32,32,250,40), GUI.skin.window);
			GUILayout.Label(s);
			GUILayout.EndArea();
		}
	}
}
