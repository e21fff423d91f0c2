using UnityEngine;
using System.Collections;

public class ShowAchievements : MonoBehaviour {
		
	/// <summary>
	/// The achievements open after a one-second delay, as the score does.
	/// </summary>
	private void OnClick () 
	{
        Debug.Log("CLICK");
        StartCoroutine("ShowAchiGC");
	}

    IEnumerator ShowAchiGC()
    {
        Debug.Log("ShowAchiGC");
        yield return new WaitForSeconds(1);
        Debug.Log("ShowAchiGC AFTER");
        MenuController.getInstance().showAchievements();
    }
}
