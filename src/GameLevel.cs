/*
 * Lets a scene object carry a SingleLevel reference.
 */
using UnityEngine;

public class GameLevel : MonoBehaviour
{
	public SingleLevel level;
}
