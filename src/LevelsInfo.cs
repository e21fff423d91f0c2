/*
 * Counts unlocked levels of the current level type across the NORMAL, RACING and EXTREME
 * difficulties, using the truck one tier below the selected one, and writes the total minus three
 * over 24 into this object's label. Each pass sets the global difficulty, refreshes the linked
 * panel, rebuilds Levels and hands each LevelSelection its matching level, so the panel ends up
 * holding EXTREME data.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelsInfo : MonoBehaviour {

    private int completedLevels;
    public LevelsPanel levelsPanel;

    public void UpdateData()
    {
        completedLevels = 0;

        Levels.TruckTypes truck = Levels.getTruck();
        Levels.Difficulty difficulty = Levels.getDifficulty();
        Levels.TruckTypes truckLevel = Levels.TruckTypes.TRUCK_1;

        // Maps the selected truck down one tier: TRUCK_3 counts TRUCK_2 progress, and TRUCK_2 or
        // any other truck counts TRUCK_1 progress.
        switch (Levels.getTruck())
        {
            case Levels.TruckTypes.TRUCK_2:
                truckLevel = Levels.TruckTypes.TRUCK_1;
                break;
            case Levels.TruckTypes.TRUCK_3:
                truckLevel = Levels.TruckTypes.TRUCK_2;
                break;
            default:
				truckLevel = Levels.TruckTypes.TRUCK_1;
                break;
        }

        // The global truck and difficulty are changed temporarily; they are restored at the end, so
        // those lines must stay last.
        Levels.setTruck(truckLevel);

        Levels.setDifficulty(Levels.Difficulty.NORMAL);
        levelsPanel.UpdateLevels();
        Levels.init(Levels.getLevelType(), truckLevel, Levels.Difficulty.NORMAL);
        List<Levels.Level> levels = Levels.getLevels();
        LevelSelection[] levelSelections = levelsPanel.GetComponentsInChildren<LevelSelection>();
       
        foreach (LevelSelection levelSel in levelSelections)
        {
           
            // levelNumber is 1-based, so it must lie between 1 and the level list's count or the
            // index throws.
            levelSel.setLevel(levels[levelSel.levelNumber - 1]);

            if (levels[levelSel.levelNumber - 1].Unlocked)
            {
                Debug.Log("Unlocked " + levelSel.levelNumber);
                completedLevels++;
            }
        }

        Levels.setDifficulty(Levels.Difficulty.RACING);
        levelsPanel.UpdateLevels();
        Levels.init(Levels.getLevelType(), truckLevel, Levels.Difficulty.RACING);
        levels = Levels.getLevels();
        levelSelections = levelsPanel.GetComponentsInChildren<LevelSelection>();

        foreach (LevelSelection levelSel in levelSelections)
        {

            levelSel.setLevel(levels[levelSel.levelNumber - 1]);

            if (levels[levelSel.levelNumber - 1].Unlocked)
            {
                Debug.Log("Unlocked " + levelSel.levelNumber);
                completedLevels++;
            }
        }

        Levels.setDifficulty(Levels.Difficulty.EXTREME);
        levelsPanel.UpdateLevels();
        Levels.init(Levels.getLevelType(), truckLevel, Levels.Difficulty.EXTREME);
        levels = Levels.getLevels();
        levelSelections = levelsPanel.GetComponentsInChildren<LevelSelection>();

        foreach (LevelSelection levelSel in levelSelections)
        {

            levelSel.setLevel(levels[levelSel.levelNumber - 1]);

            if (levels[levelSel.levelNumber - 1].Unlocked)
            {
                Debug.Log("Unlocked " + levelSel.levelNumber);
                completedLevels++;
            }
        }


        // If 9 levels are unlocked in NORMAL, 7 in RACING and 5 in EXTREME, the total is 21 and
        // the label reads 18/24.
        this.gameObject.GetComponent<UILabel>().text = (completedLevels - 3) + "/24";

        Levels.setTruck(truck);
        Levels.setDifficulty(difficulty);
    }
}
