using UnityEngine;

/// <summary>
/// The player sets the stars on its bar; four stars or more lead to the store's rating page, fewer to
/// the feedback form.
/// </summary>
public class RatePopup : MonoBehaviour
{
	public UIProgressBar stars;
	public ItunesRatePopup storePopup;
	public FormPopup formPopup;
	
	public void Show()
	{
		NGUITools.SetActive(gameObject, true);
	}
	
	public void SendRate()
	{
		NGUITools.SetActive(gameObject, false);
		if (stars.value >= 0.8f)
		{
			NGUITools.SetActive(storePopup.gameObject, true);
		}
		else
		{
			NGUITools.SetActive(formPopup.gameObject, true);
		}
	}
}
