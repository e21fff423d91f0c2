/*
 * A click passes this button's orientation number to the CameraFollow on PlayerCamera. It then
 * gives every sibling UI2DSprite the inactive sprite and gives itself the active one.
 */
using UnityEngine;

public class UICameraOrientation : MonoBehaviour {

	public int orientation;
	public string name;
	public Sprite active; 
	public Sprite inactive;
	
	void OnClick(){
		setActive();
	}
	
	public void setActive(){
		CameraFollow camera = GameObject.Find("PlayerCamera").GetComponent<CameraFollow>();
		camera.changeOrientation(orientation);
		
		UI2DSprite[] sprites = gameObject.transform.parent.GetComponentsInChildren<UI2DSprite>();
		foreach(UI2DSprite el in sprites){
			el.sprite2D = inactive;
		}
		
		gameObject.GetComponent<UI2DSprite>().sprite2D = active;
	}
}
