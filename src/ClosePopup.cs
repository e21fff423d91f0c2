/*
 * Hides the assigned popup object when this object is clicked.
 */
using UnityEngine;

public class ClosePopup : MonoBehaviour
{
	public GameObject popup;
	void OnClick() {
		NGUITools.SetActive(popup, false);
	}
}
