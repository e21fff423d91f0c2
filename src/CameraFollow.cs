using UnityEngine;

/// <summary>
/// The player's camera: follows the truck from the side picked with the camera buttons, one offset
/// per orientation in the truck's space.
/// </summary>
public class CameraFollow : MonoBehaviour
{
	public Vector3[] offsets = new Vector3[] { new Vector3(0, 8, -18), new Vector3(0, 30, -2), new Vector3(-14, 6, 0), new Vector3(14, 6, 0) };
	
	private int orientation = 0;
	
	public void changeOrientation(int value)
	{
		orientation = value;
	}
	
	void LateUpdate()
	{
		Transform target = GameController.getInstance().truck.transform;
		transform.position = target.position + target.rotation * offsets[orientation];
		transform.LookAt(target);
	}
}
