/*
 * Handles a difficulty button. A paid mode (crash-safe, kids or extreme) whose PlayerPrefs key is
 * missing is passed to PaymentSystem with its item id. Otherwise gotoSelectedDifficulty stores the
 * unlock flag and sets the difficulty. In career mode it then shows the Weather menu and refreshes
 * the level buttons; in other modes it loads the preGame scene.
 */
using UnityEngine;

public class CustomDifficultySelection : MonoBehaviour
{
	//--------------------------
	public Levels.Difficulty difficulty;

	//--------------------------
	public virtual void OnClick()
	{
		// Check for unlock button clicks
		if (difficulty == Levels.Difficulty.CRASH_SAFE && !PlayerPrefs.HasKey("crash_safe_mode_unlocked"))
		{
			// A mode counts as unlocked when its PlayerPrefs key exists at all; the stored value
			// is never read.
			PaymentSystem.buyItem("crash_safe_mode_unlock",gameObject);
		}
		else if (difficulty == Levels.Difficulty.KIDS && !PlayerPrefs.HasKey("kids_mode_unlocked"))
		{
			PaymentSystem.buyItem("kids_mode_unlock",gameObject);
		}
		else if (difficulty == Levels.Difficulty.EXTREME && !PlayerPrefs.HasKey("extreme_mode_unlocked"))
		{
			PaymentSystem.buyItem("extreme_mode_unlock",gameObject);
		}
		else
		{
			gotoSelectedDifficulty();
		}
	}

	//--------------------------
	public virtual void gotoSelectedDifficulty()
	{
		// Writing the flag here means later clicks on this mode skip PaymentSystem; other
		// difficulties write no key.
		switch(difficulty)
		{
		case Levels.Difficulty.CRASH_SAFE :
			PlayerPrefs.SetInt("crash_safe_mode_unlocked", 1);
			break;	
		case Levels.Difficulty.KIDS :
			PlayerPrefs.SetInt("kids_mode_unlocked", 1);
			break;
		case Levels.Difficulty.EXTREME :
			PlayerPrefs.SetInt("extreme_mode_unlocked", 1);
			break;
		}

		Levels.setDifficulty(difficulty);

		// In career mode the level list is rebuilt for the new difficulty, level type and truck.
		// Each LevelSelection under LevelsPanel then takes a level by position: the first button
		// gets levels[0], the second levels[1], and so on.
		if (Levels.getMode() == Levels.Mods.CAREER)
		{
			MenuController.getInstance().Show("Weather");
			Levels.init(Levels.getLevelType(), Levels.getTruck(), difficulty);
			
			System.Collections.Generic.List<Levels.Level> levels = Levels.getLevels();
			LevelSelection[] buttons = GameObject.Find("LevelsPanel").GetComponentsInChildren<LevelSelection>();
			
			int index = 0;
			foreach (LevelSelection but in buttons)
			{
				but.setLevel(levels[index]);
				index++;
			}
		}
		else
		{
			ApplicationController.loadLevel("preGame");
		}
	}

	//--------------------------
	public virtual void unlockMode()
	{
		ApplicationController.loadLevel("preMenu");
	}
}
