/*
 * Forwards an NGUI click to GameController's showAd.
 */
using UnityEngine;

public class ShowAd : MonoBehaviour
{
	private void OnClick()
	{
		GameController.getInstance().showAd();
	}
}
