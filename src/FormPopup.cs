using UnityEngine;

/// <summary>
/// Feedback form after a low rating: it closes or goes on like the store's rating popup, so sending
/// it also counts as rated and the game stops asking.
/// </summary>
public class FormPopup : ItunesRatePopup
{
	public void Send()
	{
		GoToRate();
	}
}
