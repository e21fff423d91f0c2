/*
 * Holds one achievement's data as an asset, while its unlocked state lives in PlayerPrefs.
 */
using UnityEngine;

public class TruckerAchievement : ScriptableObject {
	public string id;
	public string googleId;
	public TYPE type;
	public float value;
	public string name;
	public string description;
	public int points;
	
	public enum TYPE{
		SCORE,
		DISTANCE,
		STARS,
		OBSTACLE,
		OTHER
	};
	
	public bool isDone{
		get{
			// The key combines type and threshold; for example, SCORE with value 1000 gives
			// achievement_SCORE_1000_unlocked. Only a stored 1 counts as done.
			if(PlayerPrefs.HasKey("achievement_" + type.ToString() +"_"+value + "_unlocked")){
				if(PlayerPrefs.GetInt("achievement_" + type.ToString() +"_"+value + "_unlocked",0) == 1){
					return true;
				}else{
					return false;	
				}
					
			}else{
				return false;
			}
		}
		set{
			if(value)
				PlayerPrefs.SetInt("achievement_" + type.ToString() +"_"+this.value + "_unlocked", 1);
			else
				PlayerPrefs.SetInt("achievement_" + type.ToString() +"_"+this.value + "_unlocked", 0);
		}
	}
}
