using UnityEngine;

public class FacebookShare : MonoBehaviour {
		
	void Awake () {
	}
	
	// Post to the users feed
	private void OnClick()
	{
		// The score sharing itself is done by GameController.
		GameController.getInstance().shareScore();
	}
}
