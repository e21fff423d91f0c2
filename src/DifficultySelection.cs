/*
 * Difficulty picker that records which modes are open and routes to the next screen. Picking or
 * unlocking CRASH_SAFE, KIDS or EXTREME stores a PlayerPrefs flag. checkBackgrounds then hides the
 * backgrounds objects whenever the current difficulty's flag exists, both at Start and after each
 * change. After a pick, career mode fills the levels panel with freshly built Level records, and
 * any other mode loads the preGame scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class DifficultySelection : CustomDifficultySelection
{
	public GameObject[] backgrounds;
	
	public void Start()
		{
			checkBackgrounds();
		}
		
		
    public override void gotoSelectedDifficulty()
    {
		// NORMAL, RACING and FREERIDE store no flag here.
		switch (difficulty)
		{
			case Levels.Difficulty.CRASH_SAFE:
				PlayerPrefs.SetInt("crash_safe_mode_unlocked", 1);
				break;
			case Levels.Difficulty.KIDS:
				PlayerPrefs.SetInt("kids_mode_unlocked", 1);
				break;
			case Levels.Difficulty.EXTREME:
				PlayerPrefs.SetInt("extreme_mode_unlocked", 1);
				break;
		}
		
		checkBackgrounds();
		
		Levels.setDifficulty(difficulty);

		// Levels.init below combines the stored level type and truck with the newly chosen
		// difficulty, so those must already be set.
		if (Levels.getMode() == Levels.Mods.CAREER)
		{
			// GameObject.Find returns only active objects, so the LevelsPanel lookup below depends
			// on the panel being active by then.
			MenuController.getInstance ().Show ("LevelsPanel");
			Levels.init(Levels.getLevelType(), Levels.getTruck(), difficulty);
			
			List<Levels.Level> levs = Levels.getLevels ();
			
			LevelSelection[] buttons = GameObject.Find("LevelsPanel").GetComponentsInChildren<LevelSelection>();
			int numItem = 0;
			// Buttons get levels in child order, one each; levs is indexed by button position, so
			// it must hold at least as many levels as there are buttons.
			foreach (LevelSelection l in buttons)
			{
				l.setLevel (levs[numItem]);
				numItem++;
			}
		}
		else
		{
			Application.LoadLevel ("preGame");
		}
	}
	
	/// <summary>
	/// Only the key's presence is checked, so a stored 0 would also hide the backgrounds;
	/// difficulties without a flag leave them untouched.
	/// </summary>
	private void checkBackgrounds()
	{
		switch (difficulty)
		{
			case Levels.Difficulty.CRASH_SAFE:
				if (PlayerPrefs.HasKey("crash_safe_mode_unlocked"))
				{			
					foreach (GameObject background in backgrounds)
					{
						NGUITools.SetActive(background, false);
					}
				}
				break;
			case Levels.Difficulty.KIDS:
				if (PlayerPrefs.HasKey("kids_mode_unlocked"))
				{
					foreach (GameObject background in backgrounds)
					{
						NGUITools.SetActive(background, false);
					}
				}
				break;
			case Levels.Difficulty.EXTREME:
				if (PlayerPrefs.HasKey("extreme_mode_unlocked"))
				{
					foreach (GameObject background in backgrounds)
					{
						NGUITools.SetActive(background, false);
					}
				}
				break;
		}
	}

    public override void unlockMode() {
		switch (difficulty)
		{
			case Levels.Difficulty.CRASH_SAFE:
				PlayerPrefs.SetInt("crash_safe_mode_unlocked", 1);
				break;
			case Levels.Difficulty.KIDS:
				PlayerPrefs.SetInt("kids_mode_unlocked", 1);
				break;
			case Levels.Difficulty.EXTREME:
				PlayerPrefs.SetInt("extreme_mode_unlocked", 1);
				break;
		}
		
		checkBackgrounds();
	}
}
