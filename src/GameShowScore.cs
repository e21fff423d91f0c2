/*
 * Lets the game run half a second, then freezes time and asks GameController to show the score.
 */
using System.Collections;
using UnityEngine;

public class GameShowScore : MonoBehaviour
{

	private void OnClick()
	{
		Debug.Log ("ONCLICK");
		StartCoroutine("ShowScoreGC2");
	}
	
	private IEnumerator ShowScoreGC2()
	{
		Debug.Log ("IENUM");
		// WaitForSeconds counts scaled time, so at timeScale 0 it would never finish.
		Time.timeScale = 1f;
		yield return new WaitForSeconds(.5f);
		Time.timeScale = 0;
		Debug.Log("IENUM AFTER");
		GameController.getInstance().showScore();
	}
}
