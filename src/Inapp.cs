using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// An item that can be bought. It is unlocked once "inappKey_unlocked" is stored, which is also the
/// key progress writes when it grants the item (Level.save).
/// </summary>
public class Inapp : ScriptableObject
{
	public string inappKey;
	
	private static List<Object> items = new List<Object>();
	
	public virtual bool unlocked {
		get {
			return PlayerPrefs.HasKey(inappKey + "_unlocked");
		}
		set {
			if (value)
			{
				PlayerPrefs.SetInt(inappKey + "_unlocked", 1);
			}
		}
	}
	
	/// <summary>
	/// Loads every item a restore can give back: the plain in-app items, the trucks and the modes.
	/// </summary>
	public static void init()
	{
		items = new List<Object>(Resources.LoadAll("Inapps", typeof(Inapp)));
		items.AddRange(Resources.LoadAll("Trucks", typeof(SingleTruck)));
		items.AddRange(Resources.LoadAll("Modes", typeof(SingleMode)));
	}
	
	public static Inapp getItem(string key)
	{
		foreach (Inapp item in items)
		{
			if (item.inappKey == key)
			{
				return item;
			}
		}
		return null;
	}
}
