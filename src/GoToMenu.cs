/*
 * Forwards an NGUI click to GameController's gotoMenu.
 */
using UnityEngine;

public class GoToMenu : MonoBehaviour
{
	private void OnClick()
	{
		GameController.getInstance().gotoMenu();
	}
}
