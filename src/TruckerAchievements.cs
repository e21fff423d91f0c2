/*
 * Loads every TruckerAchievement asset from the Achievements resources folder and unlocks
 * achievements from saved PlayerPrefs stats. init has to run before the other methods, and
 * MenuController.Awake calls it. Each of the four handled events reads one stat and marks at most
 * one not-yet-done achievement of the matching type: the one with the lowest qualifying threshold,
 * and only if it gives points.
 */
using UnityEngine;
using System.Collections.Generic;

public class TruckerAchievements {
	
	private static TruckerAchievement[] dbAchievements;
	public static bool gameCenterActivated = false;
	
	private static List<TruckerAchievement> achievements = new List<TruckerAchievement>();
		
	public static void init(){
		Debug.Log("TRUCK ACHIEVEMENTS");
		dbAchievements = System.Array.ConvertAll(Resources.LoadAll("Achievements",typeof(TruckerAchievement)),o => (TruckerAchievement) o);
	}
	
	public static void updateAchievements(string gameEvent){
		
		Debug.Log(gameEvent);
		
		switch(gameEvent){
		
		case "highscore":
			int score = PlayerPrefs.GetInt("highscore");
			
			TruckerAchievement nextS = null;
			if(dbAchievements != null){
				foreach(TruckerAchievement el in dbAchievements){
					if(el.type == TruckerAchievement.TYPE.SCORE && !el.isDone){
						// The threshold must be strictly below the score. For example, with a
						// score of 1200 and open thresholds of 500, 1000 and 1500, only 500
						// unlocks on this call, and 1000 waits for the next event.
						if(el.value < score){
							if(nextS == null){
								nextS = el;
							}else if(el.value < nextS.value){
								nextS = el;
							}
							
						}
					}
				}
			}
			
			if(nextS != null){
				if(nextS.points > 0){
					nextS.isDone = true;
				}
			}
			
			
			break;
			
		case "distance":
			float d = PlayerPrefs.GetFloat("truck_distance");
			
			TruckerAchievement nextD = null;
			
			if(dbAchievements != null)
			{			
				foreach(TruckerAchievement el in dbAchievements){
					if(el.type == TruckerAchievement.TYPE.DISTANCE && !el.isDone){
						if(el.value < d){
							if(nextD == null){
								nextD = el;
							}else if(el.value < nextD.value){
								nextD = el;
							}
							
						}
					}
				}
			}
			
			if(nextD != null)
			{				
				if(nextD.points > 0)
					nextD.isDone = true;
			}
			
			
			break;
			
		case "obstacle":
			float o = PlayerPrefs.GetFloat("truck_obstacle");
			
			TruckerAchievement nextO = null;
			if(dbAchievements != null)
			{			
				foreach(TruckerAchievement el in dbAchievements)
				{
					if(el.type == TruckerAchievement.TYPE.OBSTACLE && !el.isDone){
						// Obstacle thresholds also qualify when they equal the stat.
						if(el.value <= o)
						{
							if(nextO == null){
								nextO = el;
							}else if(el.value < nextO.value){
								nextO = el;
							}
							
						}
					}
				}
			}

			if(nextO != null){
				if(nextO.points > 0)
					nextO.isDone = true;
			}
			
			
			break;
			
		case "stars":
			float s = PlayerPrefs.GetFloat("truck_3stars");
			TruckerAchievement nextSt = null;
			if(dbAchievements != null){
				foreach(TruckerAchievement el in dbAchievements){
					if(el.type == TruckerAchievement.TYPE.STARS && !el.isDone){
						// Stars unlock only on an exact match with the saved count.
						if(el.value == s){
							if(nextSt == null){
								nextSt = el;
							}else if(el.value < nextSt.value){
								nextSt = el;
							}
							
						}
					}
				}
			}
			
			Debug.Log(nextSt);
			
			if(nextSt != null){
				if(nextSt.points > 0)
					nextSt.isDone = true;
			}
			
			
			break;
			
			
		}
		
	}
	
	/// <summary>
	/// Writes 0 for every loaded achievement, so each one can be unlocked again.
	/// </summary>
	public static void resetAchievements(){
		
		foreach(TruckerAchievement el in dbAchievements){
			el.isDone = false;	
		}
		
		
	}
}
