/*
 * Shows progress toward the snow unlock by counting unlocked RAIN levels for TRUCK_1 on NORMAL
 * difficulty, while setting the global level type to NORMAL.
 */
using UnityEngine;
using System.Collections.Generic;

public class SnowUnlockInfo : MonoBehaviour {

    public GameObject label;

    void OnEnable()
    {
        if (PlayerPrefs.HasKey("snow_unlocked"))
        {
            NGUITools.SetActive(gameObject, false);
            return;
        }

        Levels.setLevelType(Levels.LevelTypes.NORMAL);
        Levels.init(Levels.LevelTypes.RAIN, Levels.TruckTypes.TRUCK_1, Levels.Difficulty.NORMAL);
        List<Levels.Level> levels = Levels.getLevels();

        int unlockedLevels = 0;
        foreach (Levels.Level item in levels)
        {
            if (item.Unlocked)
            {
                unlockedLevels++;
            }
        }
		
		// When all 32 are open, the snow_unlocked flag is stored and later enables hide this
		// object straight away.
		if (unlockedLevels == 32)
        {
            PlayerPrefs.SetInt("snow_unlocked", 1);
            NGUITools.SetActive(gameObject, false);
            return;
        }

        UILabel lbl = label.GetComponent<UILabel>();

        // One is taken off the count, so 20 unlocked reads 19/32 when the list holds 32.
        lbl.text = (unlockedLevels - 1) + "/" + levels.Count;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
