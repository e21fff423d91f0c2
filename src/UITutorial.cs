/*
 * Shows one tutorial step at a time and records completion in PlayerPrefs under tutorial_ plus the
 * object name.
 */
using UnityEngine;

public class UITutorial : MonoBehaviour {

	public GameObject[] steps;
	public GameObject currentStep;
	/// <summary>
	/// The 1-based position of currentStep in steps, where 0 means no step.
	/// </summary>
	public int currentStepNumber = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// A name that is not in steps hides every step and leaves currentStep unchanged.
	/// </summary>
	public void showStep(string stepName){
		int counter = 0;
		foreach(GameObject el in steps){
			counter ++;
			if(stepName == el.name){
				NGUITools.SetActive(el, true);
				currentStep = el;
				currentStepNumber = counter;
			}else{
				NGUITools.SetActive(el, false);
			}
		}
	}
	
	public void hideStep(){
		if(currentStep != null){
			
			NGUITools.SetActive(currentStep, false);
			
			// Hiding the last step completes the tutorial.
			if(currentStepNumber == steps.Length){
				levelDone();
			}
			
			
			currentStep = null;
			currentStepNumber = 0;
		}
	}
	
	public void nextStep(){
		NGUITools.SetActive(currentStep, false);
		
		// Because the number is 1-based, it is also the index of the following step; for example,
		// after step 2 this shows steps[2].
		if(currentStepNumber < steps.Length){
			currentStep = steps[currentStepNumber];
			currentStepNumber++;
			NGUITools.SetActive(currentStep, true);
		}else{
			levelDone();
		}
		
		
	}
	
	public void levelDone(){
		PlayerPrefs.SetInt("tutorial_" + gameObject.name, 1);
	}
}
