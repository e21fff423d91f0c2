/*
 * A click calls openOptions on the menu controller singleton.
 */
using UnityEngine;

public class ShowSettings : MonoBehaviour {
	
	void OnClick () {		
		MenuController.getInstance().openOptions();
	}
}
