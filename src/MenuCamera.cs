using UnityEngine;

/// <summary>
/// The menu's camera pivot: turns slowly around the truck while the start screen shows.
/// </summary>
public class MenuCamera : MonoBehaviour
{
	public float speed = 10.0f;
	
	private bool rotating = true;
	
	private static MenuCamera _instance = null;
	
	public static MenuCamera getInstance()
	{
		if (_instance == null)
		{
			_instance = GameObject.Find("MenuCamera").GetComponent<MenuCamera>();
		}
		return _instance;
	}
	
	void Update()
	{
		if (rotating)
		{
			transform.Rotate(0, speed * Time.deltaTime, 0);
		}
	}
	
	public void StartCamera()
	{
		rotating = true;
	}
	
	public void StopCamera()
	{
		rotating = false;
	}
}
