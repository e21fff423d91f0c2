/*
 * Shows the current level number between an editable prefix and postfix each time the label is
 * enabled.
 */
using UnityEngine;

public class CompletedLevel : MonoBehaviour {

	public string prefix = string.Empty;
	public string postfix = string.Empty;

	void OnEnable () {
		gameObject.GetComponent<UILabel>().text = prefix + ScreenController.getInstance().currentLevel.levelNumber + postfix;

	}
}
