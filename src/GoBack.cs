/*
 * Steps the menu back on click and, if a paging panel is linked, springs it to the origin and
 * marks the first page indicator active.
 */
using UnityEngine;

public class GoBack : MonoBehaviour {

	public UILevelPaggination springPanel;

	void OnClick () 
	{		
		MenuController.getInstance().goBack();
				
		if (springPanel != null) 
		{
			SpringPanel sp = SpringPanel.Begin(springPanel.gameObject, new Vector3(0f, 0f, 0f), 6f);	
			
			if (GameObject.Find("Page")) 
			{
				UI2DSprite[] pages = GameObject.Find("Page").GetComponentsInChildren<UI2DSprite>();

				foreach (UI2DSprite page in pages) 
				{
					page.sprite2D = springPanel.inactive;
				}
				
				// Page needs at least one UI2DSprite child, since the first one is indexed
				// directly.
				pages[0].sprite2D = springPanel.active;
			}
		}

	}
}
