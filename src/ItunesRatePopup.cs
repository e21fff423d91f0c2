using UnityEngine;

/// <summary>
/// Offers the store's rating page; going there counts as rated, so the game stops asking.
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
