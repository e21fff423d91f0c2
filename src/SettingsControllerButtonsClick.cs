/*
 * Steps a shared option number through 1 to 4, wrapping at both ends, and shows it in
 * controlsTxt's UILabel.
 */
using UnityEngine;

public class SettingsControllerButtonsClick : MonoBehaviour

{
		public enum ButtonType
		{
				PREV,
				NEXT
		};
		public ButtonType buttonType;
		
		public GameObject controlPanel;
		public GameObject controlsTxt;
		/// <summary>
		/// These fields are static, so every PREV and NEXT button moves the same counter; for
		/// example, NEXT at 4 wraps to 1 and PREV at 1 wraps to 4.
		/// </summary>
		private static int optionsCounter = 4;
		private static int optionsStart = 1;
		private static int optionsCurr = 1;

		private void OnClick ()
		{
				switch (buttonType) {
				case ButtonType.PREV:
						if (optionsCurr - 1 > 0) {
								optionsCurr--;
						} else {
								optionsCurr = optionsCounter;
						}
						break;
				case ButtonType.NEXT:
						if (optionsCurr + 1 <= optionsCounter) {
								optionsCurr++;
						} else {
								optionsCurr = optionsStart;
						}
						break;
		
				}
				controlsTxt.GetComponent<UILabel> ().text = optionsCurr.ToString ();

		}
}
