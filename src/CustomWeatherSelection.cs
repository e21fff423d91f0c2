/*
 * Handles one weather-type button on the level selection screen. A click on RAIN or SNOW starts a
 * purchase unless that weather's unlock key already exists; otherwise, and always for other types,
 * it switches to this weather's levels. The switch stores the unlock key and tells every listed
 * button to run hideButton. It then shows this button's active look and only the matching
 * background. Finally it rebuilds Levels for this type with the current truck and difficulty, and
 * hands the levels to the LevelSelection components under LevelsPanel in order.
 */
using UnityEngine;


public class CustomWeatherSelection : MonoBehaviour {
	public Levels.LevelTypes type;
	public GameObject[] buttons;
	public GameObject[] backgrounds;
	public GameObject activeState;
	public GameObject inactiveState;

	public virtual void Start () {
	}

	void Update () {
	}


	void OnClick() {
		// Only the key's presence is checked, not its value.
		if (type == Levels.LevelTypes.RAIN && !PlayerPrefs.HasKey("rain_unlocked")) {
			PaymentSystem.buyItem("unlock_rain_levels",gameObject);
		}
		else if(type == Levels.LevelTypes.SNOW && !PlayerPrefs.HasKey("snow_unlocked")){
			PaymentSystem.buyItem("unlock_snow_levels",gameObject);
		}
		else
			gotoSelectedLevels ();
	}

	/// <summary>
	/// The unlock key is written before any UI change, so later clicks on this type skip the
	/// purchase branch.
	/// </summary>
	public virtual void gotoSelectedLevels() {
		switch (type) {
		case Levels.LevelTypes.RAIN:
			PlayerPrefs.SetInt("rain_unlocked",1);
			break;
		
		case Levels.LevelTypes.SNOW:
			PlayerPrefs.SetInt("snow_unlocked",1);
			break;
		}
		
		// This runs before this button's own states are set, so if this object is in its own list,
		// the activation below overrides its hideButton.
		foreach(GameObject button in buttons){
			button.SendMessage("hideButton");
		}
		
		NGUITools.SetActive(activeState,true);
		NGUITools.SetActive(inactiveState,false);
		
		foreach(GameObject bg in backgrounds){
			NGUITools.SetActive(bg,false);
		}
		
		GameObject activeTransform =null;
		switch(type){
		case Levels.LevelTypes.NORMAL:
			// Indices are fixed: 0 is normal, 1 is rain and 2 is snow, so the array needs at least
			// three entries.
			activeTransform=backgrounds[0];
			break;
		case Levels.LevelTypes.RAIN:
			activeTransform=backgrounds[1];
			break;
		case Levels.LevelTypes.SNOW:
			activeTransform=backgrounds[2];
			break;
		}
		NGUITools.SetActive(activeTransform,true);
		
		Levels.setLevelType(type);	
		Levels.init(type,Levels.getTruck(),Levels.getDifficulty());
				
		var initedLevels = Levels.getLevels();
		var levelPanel = GameObject.Find("LevelsPanel").GetComponentsInChildren<LevelSelection>();
		
		// Components are matched to levels by hierarchy order, so there must be no more
		// LevelSelection children than levels.
		int i = 0;
		foreach(var level in levelPanel){
			level.setLevel(initedLevels[i]);
			i++;
		}	
	}

	public void hideButton(){
		NGUITools.SetActive(activeState,false);
		NGUITools.SetActive(inactiveState,true);
	}

}
