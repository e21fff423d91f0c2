/*
 * The component is looked up once by the scene object named "UIObstacle" and cached, and each
 * showUI writes the label and schedules hideUI through the HideLater coroutine.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Shows the time penalty of a hit obstacle for two seconds.
/// </summary>
public class UIObstacle : MonoBehaviour
{
	public GameObject popup;
	public UILabel label;
	
	private static UIObstacle _instance = null;
	
	public static UIObstacle getInstance()
	{
		if (_instance == null)
		{
			_instance = GameObject.Find("UIObstacle").GetComponent<UIObstacle>();
		}
		return _instance;
	}
	
	public void showUI(int points)
	{
		label.text = "+" + points + " s";
		NGUITools.SetActive(popup, true);
		// Stopping the pending hide first makes a new hit within two seconds restart the full
		// two-second display.
		StopCoroutine("HideLater");
		StartCoroutine("HideLater");
	}
	
	public void hideUI()
	{
		NGUITools.SetActive(popup, false);
	}
	
	IEnumerator HideLater()
	{
		yield return new WaitForSeconds(2);
		hideUI();
	}
}
