using UnityEngine;

/// <summary>
/// Offers a page to rate the game on (the store's, or the feedback form's); going there counts as
/// rated, so the game stops asking.
/// </summary>
public class ItunesRatePopup : MonoBehaviour
{
	public string url;
	
	public void Later()
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	public void GoToRate()
	{
		PlayerPrefs.SetInt("rated", 1);
		Application.OpenURL(url);
		NGUITools.SetActive(gameObject, false);
	}
}
