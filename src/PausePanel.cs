/*
 * Holds only a private UIPlayTween field and defines no methods.
 */
using UnityEngine;

public class PausePanel : MonoBehaviour {

	private UIPlayTween play;
	
}
