/*
 * Each frame copies fakeTransform's local rotation and local height, keeping this object's own x
 * and z.
 */
using UnityEngine;

public class FakeWheel : MonoBehaviour
{
	public Transform fakeTransform;
	
	void Start () {
	
	}
	
	void Update ()
	{
		transform.localRotation = fakeTransform.localRotation;
		transform.localPosition = new Vector3(transform.localPosition.x,fakeTransform.localPosition.y,transform.localPosition.z);
	
	}
}
