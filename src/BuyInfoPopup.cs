/*
 * Shows a purchase status message in the popup and, for final outcomes, hides the popup again
 * after about two seconds. changeStatus opens the popup and sets the text, Update counts the
 * delay, and a click closes the popup at once.
 */
using UnityEngine;

public class BuyInfoPopup : MonoBehaviour {
	
	float timer = 0;
	/// <summary>
	/// Set by changeStatus for the error and success states and left false for pending. An unknown
	/// type opens the popup but changes neither the label nor this flag.
	/// </summary>
	bool closeStatus = false;
	
	public UILabel label;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(closeStatus){
			timer += Time.deltaTime;
			if(timer > 2){
				timer = 0;
				closeStatus = false;
				NGUITools.SetActive(gameObject, false);
			}
		}
	}
	
	
	public void OnClick(){
		NGUITools.SetActive(gameObject, false);
	}
	
	
	public void changeStatus(string type){
		timer = 0;
		NGUITools.SetActive(gameObject, true);
		Debug.Log("change: " + type);
		switch(type){
		case "pending":
			label.text = "Connecting...";
			closeStatus = false;
			break;
		case "internet_error":
			label.text = "Something went wrong\n Try again later";
			closeStatus = true;
			break;
		case "buy_error":
			label.text = "Payment failed";
			closeStatus = true;
			break;
		case "end":
			label.text = "Payment successful";
			Debug.Log("Payment Successful");
			closeStatus = true;
			break;
		}

	}
}
