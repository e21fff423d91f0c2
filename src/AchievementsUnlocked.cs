/*
 * Queues unlock messages and shows them one at a time in a popup. OpenPopup adds to the queue, and
 * a coroutine polls every half second; when the flag allows, it shows the oldest entry and clears
 * the flag. ClosePopup hides the popup and sets the flag again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AchievementsUnlocked : MonoBehaviour {
    public GameObject popup;

    public UILabel newTank;
    public UILabel newMode;

    public List<string> list;
    public bool isPopupOpen;

    public UILabel label;
    // Use this for initialization
    void Awake () {
        list = new List<string>();

        StartCoroutine("WaitForPopup");
        NGUITools.SetActive(popup, false);
    }
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void OpenPopup(string type)
    {
        Debug.Log("OpenPopup");
        list.Add(type);
        isPopupOpen = true;
    }

    void ShowPopup(string type)
    {
        NGUITools.SetActive(popup, true);

        label.text = "You've unlocked " + type;
    }

    public void ClosePopup()
    {
        NGUITools.SetActive(popup, false);
        isPopupOpen = true;
    }

    IEnumerator WaitForPopup()
    {
        yield return new WaitForSeconds(0.5f);
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            if (list.Count > 0 && isPopupOpen)
            {
                // Takes the oldest entry first, so messages appear in the order they were queued.
                ShowPopup(list[0]);
                list.RemoveAt(0);
                isPopupOpen = false;
            }
        }
    }
}
