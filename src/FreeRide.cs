/*
 * Handles the free-ride mode button. The mode counts as open when the global free-ride key exists,
 * or when the key for the currently selected truck exists. A click on an open mode sets FREERIDE
 * and loads the preGame scene; a click on a locked mode starts a purchase. checkBackgrounds
 * switches between the locked backgrounds and the unlocked items. unlockMode and
 * gotoSelectedDifficulty both store the global key and refresh the display.
 */
using UnityEngine;

public class FreeRide : MonoBehaviour {
	public GameObject[] backgrounds;
	public GameObject[] visibleItems;
	public GameObject levelsCount;
	public LevelsPanel levelsPanel;
	
	public void Start() {
		checkBackgrounds();
	}

	void OnClick() {

		// Each nested test passes when the truck is not that truck or lacks its key. For example,
		// TRUCK_2 with its key fails the second test and launches at the else branch; only when no
		// key applies is the purchase reached.
		if(!PlayerPrefs.HasKey("freeride_mode_unlocked")){
			if(Levels.getTruck()!=Levels.TruckTypes.TRUCK_1 || !PlayerPrefs.HasKey("truck1_freeride_unlocked")){
				if(Levels.getTruck()!=Levels.TruckTypes.TRUCK_2 || !PlayerPrefs.HasKey("truck2_freeride_unlocked")){
					if(Levels.getTruck()!=Levels.TruckTypes.TRUCK_3 || !PlayerPrefs.HasKey("truck3_freeride_unlocked")){
							PaymentSystem.buyItem("freeride_mode_unlock",gameObject);
					}
					else{
						Levels.setMode(Levels.Mods.FREERIDE);
						Application.LoadLevel("preGame");
					}
				}
				else{
					Levels.setMode(Levels.Mods.FREERIDE);
					Application.LoadLevel("preGame");
				}
			}
			else{
				Levels.setMode(Levels.Mods.FREERIDE);
				Application.LoadLevel("preGame");
			}
		}
		else{
			Levels.setMode(Levels.Mods.FREERIDE);
			Application.LoadLevel("preGame");
		}
	}

	public void unlockMode() {
		PlayerPrefs.SetInt("freeride_mode_unlocked",1);
		checkBackgrounds();
	}

	public void checkBackgrounds() {
		int unlockedLevels = 0;
		// This is the same unlock rule that OnClick uses.
		if(PlayerPrefs.HasKey("freeride_mode_unlocked") ||
			(Levels.getTruck()==Levels.TruckTypes.TRUCK_1 && PlayerPrefs.HasKey("truck1_freeride_unlocked")) ||
			(Levels.getTruck()==Levels.TruckTypes.TRUCK_2 && PlayerPrefs.HasKey("truck2_freeride_unlocked")) ||
		    (Levels.getTruck()==Levels.TruckTypes.TRUCK_3 && PlayerPrefs.HasKey("truck3_freeride_unlocked"))){
			
			foreach(var background in backgrounds){
				NGUITools.SetActive(background,false);
			}
			foreach(var levelButton in visibleItems){
				NGUITools.SetActive(levelButton,true);
			}
		}
		else{
			foreach(var background in backgrounds){
				NGUITools.SetActive(background,true);
			}
			foreach(var levelButton in visibleItems){
				NGUITools.SetActive(levelButton,false);
			}
			
			if(levelsPanel!=null){
				// The locked view changes global Levels state, forcing EXTREME difficulty before
				// the levels are rebuilt.
				Levels.setDifficulty(Levels.Difficulty.EXTREME);
				levelsPanel.UpdateLevels();
				Levels.init(Levels.getLevelType(),Levels.getTruck(),Levels.Difficulty.EXTREME);
				var initedLevels = Levels.getLevels();
				var levelPanel = levelsPanel.GetComponentsInChildren<LevelSelection>();
				foreach(var level in levelPanel){
					// levelNumber is one-based, so level 1 reads index 0.
					level.setLevel(initedLevels[level.levelNumber-1]);
					if(initedLevels[level.levelNumber-1].Unlocked){
						unlockedLevels++;
					}
				}
				if(levelsCount!=null){
					// The label shows one less than the count, so 3 unlocked levels display as
					// "2/8".
					levelsCount.GetComponent<UILabel>().text = (unlockedLevels-1).ToString() + "/8";
				}
			}
		}
					
	}
	
	public void gotoSelectedDifficulty () {
		PlayerPrefs.SetInt("freeride_mode_unlocked",1);
		checkBackgrounds();
	}
}
