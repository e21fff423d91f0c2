/*
 * Forwards an NGUI click to GameController's restartGame.
 */
using UnityEngine;

public class RestartLevel : MonoBehaviour
{
	private void OnClick()
	{
		
		GameController.getInstance().restartGame();
	}
}
