/*
 * On click, makes the stored next level current, then restarts play on it.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour {

	void OnClick(){
		ScreenController.getInstance().currentLevel = GameController.getInstance().nextLevelObject;
		GameController.getInstance().nextLevel();
	}
}
