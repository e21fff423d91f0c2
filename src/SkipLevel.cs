/*
 * Forwards an NGUI click to GameController's skipLevel.
 */
using UnityEngine;

public class SkipLevel : MonoBehaviour
{
	private void OnClick()
	{
		GameController.getInstance().skipLevel();
	}
}
