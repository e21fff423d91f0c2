using UnityEngine;

/// <summary>
/// A level asset. number is its place among all levels (1-72 the career in order, 73-75 the free
/// rides), levelNumber its place in its mode. Its badges, score and unlock are read from the saves for
/// its number under the mode menu's selection (NORMAL, TRUCK_1, NORMAL); unlocking it opens its number
/// in the level list being played. A mode's first level is always unlocked.
/// </summary>
public class SingleLevel : ScriptableObject
{
	public int number;
	
	public int levelNumber;
	
	private Levels.Level progress()
	{
		return new Levels.Level(number, Levels.LevelTypes.NORMAL, Levels.TruckTypes.TRUCK_1, Levels.Difficulty.NORMAL);
	}
	
	public bool unlocked {
		get {
			return levelNumber == 1 || progress().Unlocked;
		}
		set {
			Levels.getLevel(number).Unlocked = value;
		}
	}
	
	/// <summary>
	/// Badges earned, 0 to 3.
	/// </summary>
	public int stars {
		get {
			Levels.Level level = progress();
			int count = 0;
			if (level.SpeedBadge)
			{
				count++;
			}
			if (level.ParkingBadge)
			{
				count++;
			}
			if (level.CleanBadge)
			{
				count++;
			}
			return count;
		}
	}
	
	public int score {
		get {
			return progress().HighScore;
		}
	}
	
	public static int getActiveStars()
	{
		int count = 0;
		foreach (SingleLevel level in Levels.getAllLevels())
		{
			count += level.stars;
		}
		return count;
	}
}
