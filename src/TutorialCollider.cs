using UnityEngine;

public class TutorialCollider : MonoBehaviour {

	bool _isDone = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider col){
		
		// Fires only for the first thing entering the trigger; the parent must carry a UITutorial
		// component.
		if(!_isDone){
			_isDone = true;
			UITutorial tutorial = transform.parent.GetComponent<UITutorial>();
			tutorial.showStep(gameObject.name);
		}
	}
}
