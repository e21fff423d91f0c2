/*
 * Keeps a saved gear-shift mode and shows the matching easy or pro object. Start loads the mode
 * from Controllers, and each click changes it, saves it back and refreshes which object is active.
 */
using UnityEngine;

public class ChangeGearShift : MonoBehaviour
{
	public enum SwitchType : int {
		CLICK = 0,
		TWO_BUTTONS = 1
	}
	
	public GameObject easy;
	public GameObject pro;
	public ChangeGearShift.SwitchType changeType;
	private bool hasProGear;
	// Use this for initialization
	void Start () {
		hasProGear = Controllers.getGearShift();
		updateStatus();
	}
	
	void OnClick() {
		switch(changeType) {
		case ChangeGearShift.SwitchType.CLICK:
			hasProGear = !hasProGear;
			break;
		case ChangeGearShift.SwitchType.TWO_BUTTONS:
			// In two-button mode, the object named ProOff switches pro mode on and any other
			// object name switches it off.
			if (gameObject.name == "ProOff") {
				hasProGear = true;
			} else {
				hasProGear = false;
			}
			break;
		}
		Controllers.setGearShift(hasProGear);
		updateStatus();
	}
	
	void updateStatus() {
		if (hasProGear) {
			NGUITools.SetActive(easy, false);
			NGUITools.SetActive(pro, true);
		} else {
			NGUITools.SetActive(easy, true);
			NGUITools.SetActive(pro, false);
		}	
	}
}
