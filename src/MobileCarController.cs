using UnityEngine;

/// <summary>
/// What the on-screen controls drive (Controllers, GearShift, SteeringWheelKZ). It hands its input on
/// to the truck's JCar: throttle by direction, the steer value, and the handbrake holding the throttle
/// off.
/// </summary>
public class MobileCarController : MonoBehaviour
{
	private JCar car;
	private bool throttle = false;
	private bool forward = true;
	private bool handBrake = false;
	private float steer = 0.0f;
	
	void Awake()
	{
		car = GetComponent<JCar>();
	}
	
	public void setThrottle()
	{
		throttle = true;
		updateThrottle();
	}
	
	public void unsetThrottle()
	{
		throttle = false;
		updateThrottle();
	}
	
	public void setHandBrake()
	{
		handBrake = true;
		updateThrottle();
	}
	
	public void unsetHandBrake()
	{
		handBrake = false;
		updateThrottle();
	}
	
	/// <summary>
	/// true drives forward, false in reverse.
	/// </summary>
	public void setDirection(bool isForward)
	{
		forward = isForward;
		updateThrottle();
	}
	
	public float getSteerValue()
	{
		return steer;
	}
	
	/// <summary>
	/// -1 is full left, 1 full right.
	/// </summary>
	public void setSteerValue(float value)
	{
		steer = value;
		car.steerNew = value;
	}
	
	public void unsetSteerLeft()
	{
		if (steer < 0)
		{
			setSteerValue(0);
		}
	}
	
	public void unsetSteerRight()
	{
		if (steer > 0)
		{
			setSteerValue(0);
		}
	}
	
	private void updateThrottle()
	{
		if (throttle && !handBrake)
		{
			car.accelNew = forward ? 1 : -1;
		}
		else
		{
			car.accelNew = 0;
		}
	}
}
