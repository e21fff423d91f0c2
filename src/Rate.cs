using UnityEngine;

/// <summary>
/// Asks for a rating after every fifth won level, until the player has rated.
/// </summary>
public class Rate : MonoBehaviour
{
	public RatePopup ratePopup;
	public int winsBetweenAsks = 5;
	
	private static Rate _instance = null;
	
	public static Rate getInstance()
	{
		if (_instance == null)
		{
			_instance = GameObject.Find("Rate").GetComponent<Rate>();
		}
		return _instance;
	}
	
	public void checkRate()
	{
		if (PlayerPrefs.HasKey("rated"))
		{
			return;
		}
		int wins = PlayerPrefs.GetInt("rate_wins") + 1;
		PlayerPrefs.SetInt("rate_wins", wins);
		if (wins % winsBetweenAsks == 0)
		{
			ratePopup.Show();
		}
	}
}
