/*
 * Loads a scene by name through Unity's level loader.
 */
using UnityEngine;

public class ApplicationController
{
	public static void loadLevel(string name)
	{
		Application.LoadLevel(name);
	}
}
