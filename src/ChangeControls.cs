using UnityEngine;

/// <summary>
/// Placeholder component: both Unity callbacks do nothing.
/// </summary>
public class ChangeControls : MonoBehaviour
{
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
