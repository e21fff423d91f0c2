/*
 * On click, shows the pause panel and pauses the game. It also shows an ad unless the access key
 * is stored.
 */
using UnityEngine;

public class ShowPausePanel : MonoBehaviour {

	public GameObject panel = null;
	
	void OnClick(){
		NGUITools.SetActive(panel, true);
		GameController.getInstance().pauseGame();
		if(!PlayerPrefs.HasKey("access"))
				MGAdsManager.getInstance().ShowAd("gamepause");
	}
}
