/*
 * Turns on-screen button presses into throttle, handbrake and gradual steering on the truck's
 * MobileCarController, and stores control settings (sensitivity, gear shift, chosen control
 * scheme) in PlayerPrefs. Steering runs through three coroutines started and stopped by name. The
 * press methods stop the competing coroutines before starting their own, and the release methods
 * hand the wheel back to SteerIdle, which eases it to centre. The instance methods rely on
 * mobileCtrl and truck, which are set in Start, so they must not be called before Start has run.
 * The static setting getters write a default key the first time they find it missing.
 */
using UnityEngine;
using System.Collections;

public class Controllers : MonoBehaviour {

	public enum controllerTypes {
		LEFT, 
		RIGHT, 
		TILE, 
		WHEEL
	};

	/// <summary>
	/// Set only by getActiveController and setController, so it holds its default (LEFT) until one
	/// of them runs.
	/// </summary>
	public static controllerTypes activeController;

	/// <summary>
	/// Default used and persisted when no stored sensitivity exists yet.
	/// </summary>
	private static float _sensitivity = 0.5f;
	private static bool _gearshift = false;
	/// <summary>
	/// Cached lazily by getInstance.
	/// </summary>
	private static Controllers _instance = null;

	private MobileCarController mobileCtrl;
	private Truck truck;
	private Trailer trailer;

	/// <summary>
	/// The flags block repeated press calls while a direction is held. The timers are the Lerp
	/// fractions that the coroutines advance.
	/// </summary>
	private bool isSteeringLeft = false;
	private bool isSteeringRight = false;
	private float steeringLeftTime = 0.0f;
	private float steeringRightTime = 0.0f;
	private float steeringIdleTime = 0.0f;

	void Start()
	{
		// Needs GameController's truck to exist before this Start runs.
		mobileCtrl = GameController.getInstance ().truck.GetComponent<MobileCarController> ();
		truck = GameController.getInstance ().truck.GetComponent<Truck> ();
		if(truck.trailer != null)
		{
			trailer = truck.trailer.GetComponent<Trailer>();
		}
	}
	
	void Update () {
	
	}

	//--------------------------------------------------------------------------//
	public static Controllers getInstance()
	{
		// While no instance is cached, each call searches by name again, and returns null if no
		// object named "Controlls" is present.
		if (_instance == null && GameObject.Find ("Controlls") != null) {
			_instance = GameObject.Find("Controlls").GetComponent<Controllers>();
		}
		return _instance;
	}
	//--------------------------------------------------------------------------//
	public static float getSensitivity()
	{
		// On the first call this stores 0.5 and returns it. Later calls read back whatever
		// setSensitivity stored.
		if (!PlayerPrefs.HasKey ("Controlls_Sensitivity")) {
			PlayerPrefs.SetFloat("Controlls_Sensitivity", _sensitivity);
		} else {
			_sensitivity = PlayerPrefs.GetFloat("Controlls_Sensitivity");
		}
		return _sensitivity;
	}
	//--------------------------------------------------------------------------//
	public static void setSensitivity(float sens)
	{
		// The value is stored as given, with no range check.
		PlayerPrefs.SetFloat ("Controlls_Sensitivity", sens);
		_sensitivity = sens;
	}
	//--------------------------------------------------------------------------//
	public static void setGearShift(bool hasGearShift)
	{
		if (hasGearShift) {
			PlayerPrefs.SetInt ("Controlls_GearShift", 1);		
		} else {
			PlayerPrefs.SetInt ("Controlls_GearShift", 0);
		}
		_gearshift = hasGearShift;
	}
	//--------------------------------------------------------------------------//
	public static bool getGearShift()
	{
		// Any stored value other than 0 reads as true.
		if (!PlayerPrefs.HasKey ("Controlls_GearShift")) {
			PlayerPrefs.SetInt ("Controlls_GearShift", 0);		
			_gearshift = false;
		} else if(PlayerPrefs.GetInt("Controlls_GearShift") == 0) {
			_gearshift = false;		
		} else {
			_gearshift = true;		
		}
		return _gearshift;
	}
	//--------------------------------------------------------------------------//
	public void setThrottle()
	{
		mobileCtrl.setThrottle ();
	}
	//--------------------------------------------------------------------------//
	public void unsetThrottle()
	{
		mobileCtrl.unsetThrottle ();
	}
	//--------------------------------------------------------------------------//
	public void setSteerLeft()
	{
		// Holding the button may call this repeatedly. The guard keeps the running coroutine and
		// its accumulated steeringLeftTime instead of restarting them.
		if (!isSteeringLeft) {
			isSteeringLeft = true;
			isSteeringRight = false;
			StopCoroutine("SteerRight");
			StopCoroutine("SteerIdle");

			StartCoroutine("SteerLeft");
		}	
	}
	//--------------------------------------------------------------------------//
	public void unsetSteerLeft()
	{
		isSteeringLeft = false;
		StopCoroutine ("SteerLeft");
		StartCoroutine("SteerIdle");

		// Reset so the next press ramps up from fraction 0 again.
		steeringLeftTime = 0.0f; 
	}
	//--------------------------------------------------------------------------//
	public void setSteerRight()
	{
		if (!isSteeringRight) {
			isSteeringRight = true;
			isSteeringLeft = false;
			StopCoroutine("SteerIdle");
			StopCoroutine("SteerLeft");

			StartCoroutine("SteerRight");
		}
	}
	//--------------------------------------------------------------------------//
	public void unsetSteerRight()
	{
		isSteeringRight = false;
		StopCoroutine ("SteerRight");
		StartCoroutine("SteerIdle");

		steeringRightTime = 0.0f; 
	}
	//--------------------------------------------------------------------------//
	public void setHandBrake()
	{
		// Engaging the handbrake also switches the truck lights on, and releasing it switches them
		// off.
		mobileCtrl.setHandBrake ();
		truck.turnOnLights ();
	}
	//--------------------------------------------------------------------------//
	public void unsetHandBrake()
	{
		mobileCtrl.unsetHandBrake ();
		truck.turnOffLights ();
	}
	//--------------------------------------------------------------------------//
	IEnumerator SteerIdle()
	{
		// The starting fraction is 1 minus the distance from centre. For example, a steer of 0.8
		// starts at 0.2, so a wheel turned further snaps back more gently at first. Once the
		// fraction reaches 1, Lerp returns exactly 0 and the loop ends. If the steer value is
		// already 0, the loop never runs.
		if (mobileCtrl.getSteerValue () > 0) {
			steeringIdleTime = 1 - mobileCtrl.getSteerValue();
		}
		else {
			steeringIdleTime = 1 + mobileCtrl.getSteerValue();
		}
		while(mobileCtrl.getSteerValue() != 0.0)
		{
			steeringIdleTime += Time.deltaTime;
			mobileCtrl.setSteerValue(Mathf.Lerp(mobileCtrl.getSteerValue(), 0.0f, steeringIdleTime));
			yield return new WaitForEndOfFrame(); 
		}
	}
	//--------------------------------------------------------------------------//
	IEnumerator SteerLeft()
	{
		while(steeringLeftTime < 1.0f)
		{
			// Dividing by 5 makes the fraction reach 1 after about five seconds. At 60 fps it
			// grows by about 0.0033 per frame. Because each step lerps from the current value, the
			// wheel eases towards -1 and lands exactly on it when the fraction hits 1.
			steeringLeftTime += Time.deltaTime/5;
			mobileCtrl.setSteerValue(Mathf.Lerp(mobileCtrl.getSteerValue(), -1.0f, steeringLeftTime));
			yield return new WaitForEndOfFrame(); 
		}
	}
	//--------------------------------------------------------------------------//
	IEnumerator SteerRight()
	{
		// Mirror of SteerLeft, driving towards +1 and using its own timer.
		while(steeringRightTime < 1.0f)
		{
			steeringRightTime += Time.deltaTime/5;
			mobileCtrl.setSteerValue(Mathf.Lerp(mobileCtrl.getSteerValue(), 1.0f, steeringRightTime));
			yield return new WaitForEndOfFrame(); 
		}
	}
	//--------------------------------------------------------------------------//
	public static controllerTypes getActiveController()
	{
		// The keys are checked in a fixed order. If more than one is flagged 1, the last match
		// wins, with wheel overriding tile, right and left. Missing keys are created as 0.
		bool controllerFound = false;
		if (!PlayerPrefs.HasKey ("controller_left")) {
			PlayerPrefs.SetInt ("controller_left", 0);
		} 
		else if(PlayerPrefs.GetInt("controller_left") == 1) {
			controllerFound = true;
			activeController = controllerTypes.LEFT;
		}
		if (!PlayerPrefs.HasKey ("controller_right")) {
			PlayerPrefs.SetInt ("controller_right", 0);
		} 
		else if(PlayerPrefs.GetInt("controller_right") == 1) {
			controllerFound = true;
			activeController = controllerTypes.RIGHT;
		}
		if (!PlayerPrefs.HasKey ("controller_tile")) {
			PlayerPrefs.SetInt ("controller_tile", 0);
		} 
		else if(PlayerPrefs.GetInt("controller_tile") == 1) {
			controllerFound = true;
			activeController = controllerTypes.TILE;
		}
		if (!PlayerPrefs.HasKey ("controller_wheel")) {
			PlayerPrefs.SetInt ("controller_wheel", 0);
		} 
		else if(PlayerPrefs.GetInt("controller_wheel") == 1) {
			controllerFound = true;
			activeController = controllerTypes.WHEEL;
		}
		 
		// With no flag set, LEFT becomes the default and is persisted.
		if (!controllerFound) {
			PlayerPrefs.SetInt ("controller_left", 1);
			activeController = controllerTypes.LEFT;	
		}

		return activeController;
	}
	//--------------------------------------------------------------------------//
	public static void setController(controllerTypes controller)
	{
		// Clear every flag first so that exactly one is 1 afterwards.
		PlayerPrefs.SetInt ("controller_left", 0);
		PlayerPrefs.SetInt ("controller_right", 0);
		PlayerPrefs.SetInt ("controller_tile", 0);
		PlayerPrefs.SetInt ("controller_wheel", 0);

		Controllers ctrl = getInstance ();
		// Releases all held inputs so nothing stays pressed across the switch. The instance may be
		// null where no "Controlls" object exists.
		if (ctrl != null) {
			ctrl.unsetThrottle();
			ctrl.unsetSteerLeft();
			ctrl.unsetSteerRight();
			ctrl.unsetHandBrake();
		}

		switch(controller)
		{
		case controllerTypes.LEFT:
			PlayerPrefs.SetInt("controller_left", 1);
			activeController = controllerTypes.LEFT;
			break;
		case controllerTypes.RIGHT:
			PlayerPrefs.SetInt("controller_right", 1);
			activeController = controllerTypes.RIGHT;
			break;
		case controllerTypes.TILE:
			PlayerPrefs.SetInt("controller_tile", 1);
			activeController = controllerTypes.TILE;
			break;
		case controllerTypes.WHEEL:
			PlayerPrefs.SetInt("controller_wheel", 1);
			activeController = controllerTypes.WHEEL;
			break;
		}
	}
	//--------------------------------------------------------------------------//
	public static Quaternion ConvertRotation(Quaternion q)
    {
        // Keeps x and y and negates z and w. Since q and -q are the same rotation, this equals
        // flipping the signs of x and y instead.
        return new Quaternion(q.x, q.y, -q.z, -q.w);
    }
	//--------------------------------------------------------------------------//
	public static Quaternion GetRotFix() 
	{
        // Returns a z-axis compensation for the current screen orientation. Plain Landscape is
        // treated as LandscapeLeft, and any orientation not listed falls back to identity.
        if (Screen.orientation == ScreenOrientation.Portrait)
            return Quaternion.identity;

		if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.Landscape)
		{
			return Quaternion.Euler(0, 0, -90);
		}

		if (Screen.orientation == ScreenOrientation.LandscapeRight)
		{
			return Quaternion.Euler(0, 0, 90);
		}
		
		if (Screen.orientation == ScreenOrientation.PortraitUpsideDown)
			return Quaternion.Euler(0, 0, 180);
        
		return Quaternion.identity;

    }
	//--------------------------------------------------------------------------//
}
