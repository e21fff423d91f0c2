/*
 * Shows progress toward the rain unlock by counting unlocked NORMAL levels for TRUCK_1 on NORMAL
 * difficulty, leaving the global level type set to NORMAL.
 */
using UnityEngine;
using System.Collections.Generic;

public class RainUnlockInfo : MonoBehaviour {

    public GameObject label;

    void OnEnable()
    {
        if (PlayerPrefs.HasKey("rain_unlocked"))
        {
            NGUITools.SetActive(gameObject, false);
            return;
        }

        Levels.setLevelType(Levels.LevelTypes.NORMAL);
        Levels.init(Levels.LevelTypes.NORMAL, Levels.TruckTypes.TRUCK_1, Levels.Difficulty.NORMAL);
        List<Levels.Level> levels = Levels.getLevels();

        int unlockedLevels = 0;
        foreach (Levels.Level item in levels)
        {
            if (item.Unlocked)
            {
                unlockedLevels++;    
            }
        }

        // Once all 32 are open the flag is saved, so every later enable hides this object at once
        // without recounting.
        if (unlockedLevels == 32)
        {
            PlayerPrefs.SetInt("rain_unlocked", 1);
            NGUITools.SetActive(gameObject, false);
            return;
        }

        UILabel lbl = label.GetComponent<UILabel>();

        // One is taken off the count, so 12 unlocked of 32 reads 11/32.
        lbl.text = (unlockedLevels - 1) + "/" + levels.Count;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
