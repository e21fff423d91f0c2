/*
 * A click starts ShowScoreGC by name, which waits one second and then calls showScore on the menu
 * controller.
 */
using UnityEngine;
using System.Collections;

public class ShowScore : MonoBehaviour {
    
   private void OnClick()
    {
	    StartCoroutine("ShowScoreGC");
    }

    IEnumerator ShowScoreGC()
    {
        yield return new WaitForSeconds(1);
        MenuController.getInstance().showScore();
    }
}
