/*
 * Forwards a click to its ModeElement so the mode's info popup opens.
 */
using UnityEngine;

public class ModeInfoButton : MonoBehaviour
{

		public ModeElement element;
		
		private void OnClick ()
		{
				element.ShowInfo ();
		}

}
