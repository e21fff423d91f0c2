/*
 * Opens the assigned settings panel when this object is clicked.
 */
using UnityEngine;

public class GameShowSettings : MonoBehaviour {

	public GameObject settingsPanel = null;

	void OnClick(){
		NGUITools.SetActive(settingsPanel, true);
	}

}
