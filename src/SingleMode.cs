using UnityEngine;

/// <summary>
/// A mode of the mode menu: a truck's run of levels. Bought, granted by progress, or unlocked once
/// the stars earned reach starsNeeded (0 means always).
/// </summary>
public class SingleMode : Inapp
{
	public string description;
	
	/// <summary>
	/// How many difficulty markers the mode shows.
	/// </summary>
	public int degree;
	
	public SingleLevel[] levels;
	
	public SingleTruck truck;
	
	public int starsNeeded;
	
	public Modes.ModeTypes difficulty;
	
	public override bool unlocked {
		get {
			// The all-modes item and the career's unlock-all store the same "all_mode_unlocked".
			return base.unlocked || PlayerPrefs.HasKey("all_mode_unlocked") || SingleLevel.getActiveStars() >= starsNeeded;
		}
	}
	
	public int getActiveStars()
	{
		int count = 0;
		foreach (SingleLevel level in levels)
		{
			count += level.stars;
		}
		return count;
	}
	
	/// <summary>
	/// Three badges can be earned on each level.
	/// </summary>
	public int getStars()
	{
		return levels.Length * 3;
	}
	
	/// <summary>
	/// The level after the current one in this mode, or null after its last.
	/// </summary>
	public SingleLevel getNextLevel()
	{
		SingleLevel current = ScreenController.getInstance().currentLevel;
		for (int i = 0; i < levels.Length - 1; i++)
		{
			if (levels[i] == current)
			{
				return levels[i + 1];
			}
		}
		return null;
	}
}
