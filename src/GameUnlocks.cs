/*
 * Sets a PlayerPrefs unlock flag of 1 for level numbers 1 to 32 under each difficulty, level type
 * and truck that Levels lists, and also holds two static point thresholds and inspector
 * references.
 */
using UnityEngine;

public class GameUnlocks : MonoBehaviour {

    public static int rainUnlockPointsLevel = 57;
    public static int snowUnlockPointsLevel = 80;

    private int proBadges;

	public GameObject truck2Unlock;
	public GameObject truck3Unlock;

    public WeatherSelection rainLevelType;
    public WeatherSelection snowLevelType;

	void Awake()
	{
	}

	public void unlockAllLevels()
	{
		foreach (string diff in Levels.getDifficulties()) {			
			foreach (string type in Levels.getLevelsTypes()) {
				foreach (string truck in Levels.getTrucksTypes()) {		
					for (int i=1; i<=32; i++) {
						// Keys join the names with underscores, so difficulty D, type T, truck K
						// and level 5 give D_T_K_Unlock_5.
						PlayerPrefs.SetInt(diff + "_" + type + "_" + truck + "_Unlock_" + i, 1);
					}
				}
			}
		}
	}
}
