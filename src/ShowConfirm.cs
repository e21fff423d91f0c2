/*
 * On click, shows the assigned confirmation panel without pausing the game.
 */
using UnityEngine;

public class ShowConfirm : MonoBehaviour {

	public GameObject confirmPanel = null;
	
	void OnClick(){
		NGUITools.SetActive(confirmPanel, true);
	}

}
