using UnityEngine;

/// <summary>
/// The level pager: the sprites its page dots show when active or inactive.
/// </summary>
public class UILevelPaggination : MonoBehaviour
{
	public Sprite active;
	public Sprite inactive;
}
