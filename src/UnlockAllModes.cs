/*
 * Offers a purchase that unlocks every game mode. Start shows the unlocked image and hides the
 * button when the all-modes flag exists, or when the racing, extreme and freeride flags all do.
 * unlockAllModes saves the flag, tells each linked mode object to unlock and swaps the button for
 * the image.
 */
using UnityEngine;

public class UnlockAllModes : MonoBehaviour {

    public GameObject kidsMode;
    public GameObject racingMode;
    public GameObject extremeMode;
    public GameObject crashSafeMode;
    public GameObject freerideMode;
    public GameObject unlockedImage;
	// Use this for initialization
	void Start () {
        if (PlayerPrefs.HasKey("all_mode_unlocked") || (PlayerPrefs.HasKey("racing_mode_unlocked") && PlayerPrefs.HasKey("extreme_mode_unlocked") && PlayerPrefs.HasKey("freeride_mode_unlocked")))
        {
            NGUITools.SetActive(gameObject, false);
            NGUITools.SetActive(unlockedImage, true);
        }
        else
        {
            NGUITools.SetActive(unlockedImage, false);
        }

	}

    private void OnClick()
    {
        PaymentSystem.buyItem("all_mode_unlock", gameObject);

    }

    public void unlockAllModes()
    {
        PlayerPrefs.SetInt("all_mode_unlocked", 1);

        if (kidsMode != null)
        {
            // SendMessage with default options logs an error if no component on the target has an
            // unlockMode method, so each linked object needs one.
            kidsMode.SendMessage("unlockMode");
        }

        if (racingMode != null)
        {
            racingMode.SendMessage("unlockMode");
        }

        if (extremeMode != null)
        {
            extremeMode.SendMessage("unlockMode");
        }

        if (crashSafeMode != null)
        {
            crashSafeMode.SendMessage("unlockMode");
        }

        if (freerideMode != null)
        {
            freerideMode.SendMessage("unlockMode");
        }

        NGUITools.SetActive(gameObject, false);	
        if (unlockedImage != null)
        {
            NGUITools.SetActive(unlockedImage, true);
        }
    }
}
