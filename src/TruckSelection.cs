/*
 * Stores the chosen mode and truck in Levels, then loads the preGame scene for FREERIDE or shows
 * the DifficultyPanel for any other mode.
 */
using UnityEngine;

public class TruckSelection : MonoBehaviour {

	public Levels.TruckTypes truck;
	public Levels.Mods mode;

	void OnClick () 
	{
		Levels.setMode (mode);
		Levels.setTruck(truck);
		
		if (mode == Levels.Mods.FREERIDE)
		{
			Application.LoadLevel("preGame");
		}
		else
		{
			MenuController.getInstance().Show("DifficultyPanel");
		}
	}
}
