using UnityEngine;

// This class handles the behaviour for the buttons in the confirm popup
public class ConfirmButton : MonoBehaviour 
{
	// An enum existing of two values, defining the two types of button, YES and NO
	public enum ButtonType{YES, NO}
	
	// The type of this button, either YES or NO
	public ButtonType type;
	
	// This confirm popup holding this button
	public UIConfirmPopup popup;
	
	// When this button is pressed
	private void OnClick()
	{
		// Check the type of the button, either YES or NO, then run the Yes/No method in the popup
		switch (type)
		{
		// A button whose popup is unassigned fails here on click.
		case ButtonType.YES: popup.Yes(); break;
		case ButtonType.NO: popup.No(); break;
		}
	}
}
