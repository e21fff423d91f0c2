/*
 * Shows the level set that matches the chosen truck and difficulty. UpdateLevels first hides all
 * twelve assigned panels and reads the truck and difficulty from Levels. It then joins them into a
 * key such as "truck2_parkdrive" and activates the one panel mapped to that key. A combination
 * with no mapped key leaves every panel hidden.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class LevelsPanel : MonoBehaviour
{
	public GameObject truck1Normal, truck1Racing, truck1Kids, truck1Extreme;
    public GameObject truck2Normal, truck2Racing, truck2Kids, truck2Extreme;
    public GameObject truck3Normal, truck3Racing, truck3Kids, truck3Extreme;
	private static Dictionary<String, int>ct;

    public void UpdateLevels()
    {
        // Unassigned panels are skipped when hiding, but the activation below uses the field as it
        // is.
        if (truck1Normal != null)
            NGUITools.SetActive(truck1Normal, false);
        if (truck1Racing != null)
            NGUITools.SetActive(truck1Racing, false);
		if (truck1Kids != null)
            NGUITools.SetActive(truck1Kids, false);
		if (truck1Extreme != null)
            NGUITools.SetActive(truck1Extreme, false);
		
		
		if (truck2Normal != null)
            NGUITools.SetActive(truck2Normal, false);
        if (truck2Racing != null)
            NGUITools.SetActive(truck2Racing, false);
		if (truck2Kids != null)
            NGUITools.SetActive(truck2Kids, false);
		if (truck2Extreme != null)
            NGUITools.SetActive(truck2Extreme, false);
		
		if (truck3Normal != null)
            NGUITools.SetActive(truck3Normal, false);
        if (truck3Racing != null)
            NGUITools.SetActive(truck3Racing, false);
		if (truck3Kids != null)
            NGUITools.SetActive(truck3Kids, false);
		if (truck3Extreme != null)
            NGUITools.SetActive(truck3Extreme, false);
			
	
		string difficultName = string.Empty;
		string truckName = string.Empty;
		
		// NORMAL maps to the name "parkdrive" and CRASH_SAFE maps to "crashsafe". Any value not
		// listed leaves the name empty.
		switch (Levels.getDifficulty())
        {
            case Levels.Difficulty.KIDS:
                difficultName = "kids";
                break;
            case Levels.Difficulty.RACING:
                difficultName = "racing";
                break;
            case Levels.Difficulty.CRASH_SAFE:
                difficultName = "crashsafe";
                break;
            case Levels.Difficulty.NORMAL:
                difficultName = "parkdrive";
                break;
            case Levels.Difficulty.EXTREME:
                difficultName = "extreme";
                break;
        }
		
		switch(Levels.getTruck()) {
			case Levels.TruckTypes.TRUCK_1:
                truckName = "truck1";
                break;
            case Levels.TruckTypes.TRUCK_2:
                truckName = "truck2";
                break;
            case Levels.TruckTypes.TRUCK_3:
                truckName = "truck3";
                break;
		}
		
		Debug.Log(truckName+"_"+difficultName);
		// For example, TRUCK_2 with NORMAL gives "truck2_parkdrive" and shows truck2Normal. No
		// case uses "crashsafe", and an empty part gives a key such as "truck1_", so in those
		// cases every panel stays hidden.
		switch (truckName+"_"+difficultName)
		{
		//TRUCK_1 LEVELS
			case "truck1_parkdrive":
				NGUITools.SetActive(truck1Normal, true);
				break;
			
			case "truck1_extreme":
				NGUITools.SetActive(truck1Extreme, true);
				break;
			
			case "truck1_racing":
				NGUITools.SetActive(truck1Racing, true);
				break;
			
			case "truck1_kids":
				NGUITools.SetActive(truck1Kids, true);
				break;
			
		//TRUCK_2 LEVELS
			case "truck2_parkdrive":
				NGUITools.SetActive(truck2Normal, true);
				break;
			
			case "truck2_extreme":
				NGUITools.SetActive(truck2Extreme, true);
				break;
			
			case "truck2_racing":
				NGUITools.SetActive(truck2Racing, true);
				break;
			
			case "truck2_kids":
				NGUITools.SetActive(truck2Kids, true);
				break;
			
			//TRUCK_3 LEVELS
			case "truck3_parkdrive":
				NGUITools.SetActive(truck3Normal, true);
				break;
			
			case "truck3_extreme":
				NGUITools.SetActive(truck3Extreme, true);
				break;
			
			case "truck3_racing":
				NGUITools.SetActive(truck3Racing, true);
				break;
			
			case "truck3_kids":
				NGUITools.SetActive(truck3Kids, true);
				break;
		}
    }
}
