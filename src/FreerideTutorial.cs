/*
 * Shows the tutorial object only in freeride mode and hides it in every other mode, checked once
 * in Awake.
 */
using UnityEngine;

public class FreerideTutorial : MonoBehaviour {

	public GameObject tutorial = null;
	// Use this for initialization
	void Awake () {
		if(Levels.getMode() == Levels.Mods.FREERIDE){
			NGUITools.SetActive(tutorial, true);
		}else{
			NGUITools.SetActive(tutorial, false);
		}
	}
	

}
