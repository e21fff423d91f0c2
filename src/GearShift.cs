/*
 * Lever that switches the truck between forward and reverse, used while the Drivetrain's
 * autoReverse is turned off.
 */
using UnityEngine;

public class GearShift : MonoBehaviour 
{
	public GameObject handle;
	private bool isAnimating;
	private float animationTime;
	private bool isForward = true;
	
	private Drivetrain truckScript;
	private MobileCarController ctrl;
	
	void Start () 
	{
		
	}
	
	void OnEnable()
	{
		truckScript = GameController.getInstance().truck.GetComponent<Drivetrain>();
		ctrl = GameController.getInstance().truck.GetComponent<MobileCarController>();
		truckScript.autoReverse = false;
		// Starts each enable in forward gear with the handle up.
		Reset();
	}
	
	void OnDisable()
	{
		// Turns autoReverse back on and forces forward direction when the lever is hidden.
		truckScript.autoReverse = true;
		ctrl.setDirection(true);
	}
	
	void Update()
	{
		if(isAnimating)
		{
			animationTime += Time.deltaTime;
			
			if(isForward)
			{
				
				// Lerp t is animationTime*5, so the handle travels between -23 and 23 in 0.2 s.
				// The direction is set on every frame of the move.
				handle.transform.localPosition = new Vector3(handle.transform.localPosition.x,Mathf.Lerp(-23,23,animationTime*5),handle.transform.localPosition.z);
				ctrl.setDirection(true);
			}
			else
			{
				handle.transform.localPosition  = new Vector3(handle.transform.localPosition.x,Mathf.Lerp(23,-23,animationTime*5),handle.transform.localPosition.z);
				ctrl.setDirection(false);
			}
			
			if(animationTime > .2f)
			{
				isAnimating = false;
				animationTime = 0;
			}
		}
	}
	
	public void Reset()
	{
		// Brings the lever back to forward at once, without animating.
		// The editor calls Reset too, when the component is added, before OnEnable has found the truck.
		if(ctrl == null) return;
		isForward = true;
		isAnimating = false;
		ctrl.setDirection(true);
		handle.transform.localPosition = new Vector3(handle.transform.localPosition.x,23,handle.transform.localPosition.z);
	}
	
	private void OnPress(bool isPressed)
	{
		// Presses during the 0.2 s move are ignored, so each toggle finishes before the next one
		// starts.
		if(isPressed && !isAnimating)
		{
			isForward = !isForward;
			isAnimating = true;
		}
	}
}
