/*
 * Menu truck picker that shows one truck model at a time and makes it ScreenController's current
 * truck. It also loads that truck's menu lightmaps and shows either the play button or, for a
 * locked truck, a star-count unlock button wired to the purchase script. Selection goes by
 * GameObject name, Vehicle_1 to Vehicle_3, which maps to trucksObjects[0] to [2]. ShowNext and
 * ShowPrev step through trucks by array index and pass that entry's name to SelectTruck.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarSelection : MonoBehaviour {
	
	public GameObject playButton;
	public StarCount unlockButton;
	public VehicleBuy buyScript;
	public UIInfoButton infoButton;
	
	public GameObject[] trucks;
	public SingleTruck[] trucksObjects;
	/// <summary>
	/// Index into trucks used only by ShowNext and ShowPrev; SelectTruck called by name does not
	/// update it, so it can differ from the truck on screen.
	/// </summary>
	int current;
	static Dictionary<string, int> di;
	/// <summary>
	/// Starts empty, so a Refresh before any selection hides every truck and changes nothing else.
	/// </summary>
	string lastSelected=string.Empty;
	
	void Start() 
	{
		// The purchase script gets its link back to this picker before the first selection runs.
		buyScript.carSelection = this;
		SelectTruck("Vehicle_1");
	}
	
	void Update()
	{
	}

	public void Refresh ()
	{
		SelectTruck(lastSelected);
	}
	
	public void SelectTruck(string name)
	{
		lastSelected = name;
		
		foreach ( GameObject truck in trucks)
		{
			if ( truck.name == name )
			{
				NGUITools.SetActive(truck,true);
			}
			else
			{
				NGUITools.SetActive(truck,false);
			}
		}
		// Two fresh entries replace the scene's lightmaps, with only lightmapFar set. A name
		// matching no case leaves the old lightmaps, current truck and buttons as they were and
		// only changes which model is visible.
		LightmapData[] lightmaps = new LightmapData[2];
		lightmaps[0] = new LightmapData();
		lightmaps[1] = new LightmapData();
		switch (name)
		{
			case "Vehicle_1":
				ScreenController.getInstance().currentTruck = trucksObjects[0];
				infoButton.UpdateTruckSelection(Levels.TruckTypes.TRUCK_1);
				lightmaps[0].lightmapFar = Resources.Load("Images/Menu/SceneDiggerLightmapFar-0", typeof(Texture2D)) as Texture2D;
				lightmaps[1].lightmapFar = Resources.Load("Images/Menu/DiggerLightmapFar-1", typeof(Texture2D)) as Texture2D;
				LightmapSettings.lightmaps = lightmaps;
				// Vehicle_1 has no lock check and is always playable.
				NGUITools.SetActive(playButton,true);
				NGUITools.SetActive(unlockButton.gameObject,false);
				break;
			case "Vehicle_2":
				ScreenController.getInstance().currentTruck = trucksObjects[1];
				infoButton.UpdateTruckSelection(Levels.TruckTypes.TRUCK_2);
				lightmaps[0].lightmapFar = Resources.Load("Images/Menu/SceneCartapillerLightmapFar-0", typeof(Texture2D)) as Texture2D;
				lightmaps[1].lightmapFar = Resources.Load("Images/Menu/CartapillerLightmapFar-1", typeof(Texture2D)) as Texture2D;
				LightmapSettings.lightmaps = lightmaps;
				if (trucksObjects[1].unlocked)
				{
					NGUITools.SetActive(playButton,true);
					NGUITools.SetActive(unlockButton.gameObject,false);
				}
				else
				{
					NGUITools.SetActive(playButton,false);
					NGUITools.SetActive(unlockButton.gameObject,true);
					// The unlock button gets the active star count and this truck's requirement,
					// and buyScript is pointed at this truck so a purchase from the unlock button
					// targets it.
					unlockButton.Init(SingleLevel.getActiveStars(),trucksObjects[1].starsNeeded);
					buyScript.truckSelected = trucksObjects[1];
				}
				break;
			case "Vehicle_3":
				ScreenController.getInstance().currentTruck = trucksObjects[2];
				infoButton.UpdateTruckSelection(Levels.TruckTypes.TRUCK_3);
				lightmaps[0].lightmapFar = Resources.Load("Images/Menu/SceneHTruckLightmapFar-0", typeof(Texture2D)) as Texture2D;
				lightmaps[1].lightmapFar = Resources.Load("Images/Menu/HTruckLightmapFar-1", typeof(Texture2D)) as Texture2D;
				LightmapSettings.lightmaps = lightmaps;
				if (trucksObjects[2].unlocked )
				{
					NGUITools.SetActive(playButton,true);
					NGUITools.SetActive(unlockButton.gameObject,false);
				}
				else
				{
					NGUITools.SetActive(playButton,false);
					NGUITools.SetActive(unlockButton.gameObject,true);
					buyScript.truckSelected = trucksObjects[2];
					unlockButton.Init(SingleLevel.getActiveStars(),trucksObjects[2].starsNeeded);
				}
				break;
		}
	}
	
	public void ShowNext()
	{
		// With three trucks, current 2 steps to 3 and wraps to 0.
		current++;
		if (current >= trucks.Length)
		current = 0;
		SelectTruck(trucks[current].name);
	}
	
	public void ShowPrev()
	{
		current--;
		// Stepping back from index 0 gives -1, which lands on index 2, the third entry.
		if (current < 0)
		current = 2;
		Debug.Log (current);
		SelectTruck(trucks[current].name);
	}
}
