/*
 * Gates the extreme mode button behind a purchase stored in PlayerPrefs. When the key exists,
 * Awake enables the mode's collider and hides this unlock button. A click starts the purchase, and
 * unlockMode saves the key.
 */
using UnityEngine;

public class UIExtremeModeUnlock : MonoBehaviour {
	
	public GameObject extremeMode;

	void Awake () {
		if(PlayerPrefs.HasKey("extreme_mode_unlocked")){
			NGUITools.SetActive(gameObject, false);
			extremeMode.GetComponent<BoxCollider>().enabled = true;
		}else{
			extremeMode.GetComponent<BoxCollider>().enabled = false;
		}

	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(){
		PaymentSystem.buyItem ("extreme_mode_unlock", this.gameObject);
	}
	
	public void unlockMode(){
		PlayerPrefs.SetInt("extreme_mode_unlocked", 1);
		extremeMode.GetComponent<BoxCollider>().enabled = true;
		NGUITools.SetActive(gameObject, false);
	}
}
