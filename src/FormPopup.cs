using UnityEngine;

/// <summary>
/// Feedback form after a low rating; sending it counts as rated, so the game stops asking.
/// </summary>
public class FormPopup : MonoBehaviour
{
	public string url;
	
	public void Later()
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	public void Send()
	{
		PlayerPrefs.SetInt("rated", 1);
		Application.OpenURL(url);
		NGUITools.SetActive(gameObject, false);
	}
}
