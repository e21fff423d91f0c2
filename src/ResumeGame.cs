/*
 * On click, hides the pause panel and resumes play through GameController.
 */
using UnityEngine;

public class ResumeGame : MonoBehaviour {

	public GameObject pausePanel = null;
	
	void OnClick(){
		NGUITools.SetActive(pausePanel, false);
		GameController.getInstance().unpauseGame();
	}
}
