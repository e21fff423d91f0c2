using UnityEngine;

/// <summary>
/// Keeps the menu's choices across scenes. currentTruck and currentLevel are views of the selection
/// Levels keeps, so the mode menu, the career menu and the game always agree on them.
/// </summary>
public class ScreenController : MonoBehaviour
{
	public SingleMode currentMode;
	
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
			Levels.setTruck((Levels.TruckTypes)(int)value.truck);
		}
	}
	
	/// <summary>
	/// The level asset numbered Levels.currentLevel. Picking one from the mode menu selects it in the
	/// mode menu's level list, the one Levels.getLevel falls back to.
	/// </summary>
	public SingleLevel currentLevel {
		get {
			Levels.init();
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
			Levels.init(Levels.LevelTypes.NORMAL, Levels.TruckTypes.TRUCK_1, Levels.Difficulty.NORMAL);
			Levels.setLevel(value.number);
		}
	}
}
