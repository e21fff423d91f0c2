/*
 * Moves a panel of control schemes sideways so that the active scheme is in view, and steps
 * through the schemes with previous and next buttons. OnEnable reads the active controller from
 * Controllers and positions the panel. Each click moves the shared index with wrap-around, slides
 * or snaps the panel, and then saves the matching controller type.
 */
using UnityEngine;

public class ControlsPanel : MonoBehaviour
{
	public enum ButtonType : int {
		PREV = 0,
		NEXT = 1
	}
	
	public ControlsPanel.ButtonType buttonType;
	public GameObject controlPanel;
	public bool isCareousel;
	public bool slidingEnabled;
	
	private float[] controllsPositions = new float[4];
	/// <summary>
	/// Static, so a PREV button and a NEXT button on separate objects step the same selection.
	/// </summary>
	private static int controllerCounter = 0;
	
	void OnEnable() {
		controllsPositions[0] = 0;
		
		controllsPositions[1] = -300;
		// Index 3 (WHEEL) sits at -600 and index 2 (TILE) at -900, so the panel offset does not
		// grow with the index.
		controllsPositions[3] = -600;
		controllsPositions[2] = -900;
		
		Controllers.controllerTypes controller = Controllers.getActiveController();
		Debug.Log(controller);
		switch (controller) {
			case Controllers.controllerTypes.LEFT:
				controllerCounter = 0;
				break;
			case Controllers.controllerTypes.RIGHT:
				controllerCounter = 1;
				break;
			case Controllers.controllerTypes.TILE:
				controllerCounter = 2;
				break;
			case Controllers.controllerTypes.WHEEL:
				controllerCounter = 3;
				break;
		}
		controlPanel.transform.localPosition = new Vector3(controllsPositions[controllerCounter], 0, 0);
	}
	
	void OnClick() {	
		switch (buttonType) {
			case ControlsPanel.ButtonType.PREV:
				// Wraps around: PREV at index 0 goes to 3, and NEXT at index 3 goes back to 0.
				if ((controllerCounter - 1) >= 0) {
					controllerCounter--;
				} else {
					controllerCounter = controllsPositions.Length-1;
				}
				break;
			case ControlsPanel.ButtonType.NEXT:
				if ((controllerCounter + 1) < controllsPositions.Length) {
					controllerCounter++;
				} else {
					controllerCounter = 0;
				}
				break;	
		}
		
		if (slidingEnabled) {
			SpringPanel.Begin(controlPanel, new Vector3(controllsPositions[controllerCounter], controlPanel.transform.localPosition.y, 0), 10.5f);
		} else {
			controlPanel.transform.localPosition = new Vector3(controllsPositions[controllerCounter], 0, 0);
		}
		
		updateController();
	}
	
	void updateController() {
		switch (controllerCounter) {
			case 0:
				Controllers.setController(Controllers.controllerTypes.LEFT);
				break;
			case 1:
				Controllers.setController(Controllers.controllerTypes.RIGHT);
				break;
			case 2:
				Controllers.setController(Controllers.controllerTypes.TILE);
				break;
			case 3:
				Controllers.setController(Controllers.controllerTypes.WHEEL);
				break;
		}
	}
}
