/*
 * Each time this object is enabled, shows the float stored under truck_3stars in its label, or 0
 * when the key is missing.
 */
using UnityEngine;

public class ProBadgesInfo : MonoBehaviour {

    void OnEnable()
    {
        if (PlayerPrefs.HasKey("truck_3stars"))
        {
            this.gameObject.GetComponent<UILabel>().text = PlayerPrefs.GetFloat("truck_3stars").ToString();
        }
        else
            this.gameObject.GetComponent<UILabel>().text = "0";
    }
}
