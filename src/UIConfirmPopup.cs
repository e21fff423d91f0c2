/*
 * Yes hides this popup and the pause panel, then restarts the game; No only hides this popup.
 */
using UnityEngine;

public class UIConfirmPopup : MonoBehaviour {
	
	public GameObject pausePanel;
	
	public void Yes(){
		NGUITools.SetActive(gameObject,false);
		NGUITools.SetActive(pausePanel,false);
		GameController.getInstance().restartGame();
	}
	
	public void No(){
		NGUITools.SetActive(gameObject,false);
	}
}
