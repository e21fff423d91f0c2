using UnityEngine;

/// <summary>
/// Keeps the menu's choices across scenes. currentTruck, currentLevel and currentMode are views of the
/// selection Levels keeps, so the mode menu, the career menu and the game always agree on them.
/// </summary>
public class ScreenController : MonoBehaviour
{
	public string menuCurrentSceneView;
	
	private static ScreenController _instance = null;
	
	/// <summary>
	/// Created on first use and kept when scenes change.
	/// </summary>
	public static ScreenController getInstance()
	{
		if (_instance == null)
		{
			GameObject g = new GameObject("ScreenController");
			DontDestroyOnLoad(g);
			_instance = g.AddComponent<ScreenController>();
		}
		return _instance;
	}
	
	public SingleTruck currentTruck {
		get {
			foreach (SingleTruck truck in Resources.LoadAll("Trucks", typeof(SingleTruck)))
			{
				if ((int)truck.truck == (int)Levels.getTruck())
				{
					return truck;
				}
			}
			return null;
		}
		set {
			Levels.setTruck((Levels.TruckTypes)value.truck);
		}
	}
	
	/// <summary>
	/// The level asset numbered Levels.currentLevel. Picking one selects it in the level list already
	/// chosen, the career's or the mode menu's.
	/// </summary>
	public SingleLevel currentLevel {
		get {
			foreach (SingleLevel level in Levels.getAllLevels())
			{
				if (level.number == Levels.currentLevel)
				{
					return level;
				}
			}
			return null;
		}
		set {
			Levels.setLevel(value.number);
		}
	}
	
	/// <summary>
	/// In a free ride the chosen truck's Free Ride mode, else the mode whose levels hold currentLevel.
	/// Picking one in the mode menu selects its truck, a free ride or not, no weather, the mode menu's
	/// level list and the mode's first level.
	/// </summary>
	public SingleMode currentMode {
		get {
			bool freeRide = Levels.getMode() == Levels.Mods.FREERIDE;
			SingleTruck truck = currentTruck;
			SingleLevel level = currentLevel;
			foreach (SingleMode mode in Resources.LoadAll("Modes", typeof(SingleMode)))
			{
				if (freeRide ? mode.difficulty == Modes.ModeTypes.FREE_RIDE && mode.truck == truck : System.Array.IndexOf(mode.levels, level) >= 0)
				{
					return mode;
				}
			}
			return null;
		}
		set {
			currentTruck = value.truck;
			Levels.setMode(value.difficulty == Modes.ModeTypes.FREE_RIDE ? Levels.Mods.FREERIDE : Levels.Mods.CAREER);
			Levels.setLevelType(Levels.LevelTypes.NORMAL);
			Levels.init(Levels.LevelTypes.NORMAL, Levels.TruckTypes.TRUCK_1, Levels.Difficulty.NORMAL);
			currentLevel = value.levels[0];
		}
	}
}
