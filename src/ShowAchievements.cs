using UnityEngine;
using System.Collections;

public class ShowAchievements : MonoBehaviour {
		
	/// <summary>
	/// The click only logs; the coroutine below is not started here.
	/// </summary>
	private void OnClick () 
	{
        Debug.Log("CLICK");
	}

    IEnumerator ShowAchiGC()
    {
        Debug.Log("ShowAchiGC");
        yield return new WaitForSeconds(1);
        Debug.Log("ShowAchiGC AFTER");
    }
}
