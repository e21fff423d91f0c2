/*
 * Fills the UILabel on this object, once in Awake, with a star count read from PlayerPrefs. The
 * type picks both the key and the target shown after the slash, and showFullInfo picks whether
 * that target appears. A key that was never saved reads as 0.
 */
using UnityEngine;

public class BadgesInfo : MonoBehaviour {
	
	public enum BagdeType : int {
		TRUCK_2 = 0,
		TRUCK_3 = 1,
		RAIN = 2,
		SNOW = 3
	}
	
	public BagdeType type;
	public bool showFullInfo = true;
	// Use this for initialization
	void Awake () {
		// For example, if truck_3stars holds 12, a TRUCK_3 badge with showFullInfo shows "12 / 40"
		// and without it shows "12"; the RAIN and SNOW badges read truck_1stars instead.
		switch(type) {	
			case BagdeType.TRUCK_2:
				if (showFullInfo) {
					gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetFloat("truck_3stars")+" / 20";
				} else {
					gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetFloat("truck_3stars").ToString();
				}
				break;
			case BagdeType.TRUCK_3:
				if (showFullInfo) {
					gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetFloat("truck_3stars")+" / 40";
				} else {
					gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetFloat("truck_3stars").ToString();
				}
				break;
			case BagdeType.RAIN:
				if (showFullInfo) {
					gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetFloat("truck_1stars")+" / 90";
				} else {
					gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetFloat("truck_1stars").ToString();
				}
				break;
			case BagdeType.SNOW:
				if (showFullInfo) {
					gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetFloat("truck_1stars")+" / 120";
				} else {
					gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetFloat("truck_1stars").ToString();
				}
				break;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
