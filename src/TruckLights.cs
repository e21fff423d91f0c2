/*
 * Toggles a truck's red and white light objects independently through NGUITools, and turnOff hides
 * both.
 */
using UnityEngine;

public class TruckLights : MonoBehaviour {
	
	public GameObject redLight;
	public GameObject whiteLight;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void turnRed(){
		NGUITools.SetActive(redLight, true);
	}
	
	public void turnOffRed(){
		NGUITools.SetActive(redLight, false);
	}
	
	
	public void turnWhite(){
		NGUITools.SetActive(whiteLight, true);
	}
	public void turnOffWhite(){
		NGUITools.SetActive(whiteLight, false);
	}
	
	public void turnOff(){
		NGUITools.SetActive(whiteLight, false);
		NGUITools.SetActive(redLight, false);
	}
}
