/*
 * A click opens the skip panel by activating skipPanel.
 */
using UnityEngine;

public class SkipButton : MonoBehaviour
{
	
		public GameObject skipPanel;
		private void OnClick ()
		{
				NGUITools.SetActive (skipPanel, true);
		}
	
}
