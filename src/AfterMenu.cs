/*
 * Serves as an exit screen: depending on a saved "access" key it either shows a "moregames" ad or
 * quits at once, and it later quits when the ad-closed event fires or, on Android, when Escape is
 * released.
 */
using UnityEngine;

public class AfterMenu : MonoBehaviour {
    bool quitApp;

    //*************************************************************************************************
    //  OnEnable
    //*************************************************************************************************
    void OnEnable()
    {
        // Paired with the removal in OnDisable so the static event stops calling this component
        // once it is disabled.
        MGAdsManager.OnAdClosed += OnGameAdClosed;
    }

    //*************************************************************************************************
    //  OnDisable
    //*************************************************************************************************
    void OnDisable()
    {
        MGAdsManager.OnAdClosed -= OnGameAdClosed;
    }

    //*************************************************************************************************
    //  Start
    //  Donde muestro la ventana del anuncio
    //*************************************************************************************************
    void Start()
    {
        // Players who have the key skip the ad entirely.
        if (!PlayerPrefs.HasKey("access"))
        {
            MGAdsManager.getInstance().ShowAd("moregames");
        }
        else
        {
            Application.Quit();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (quitApp)
        {
            Application.Quit();
        }

        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                Application.Quit();
            }
        }
    }

    public void OnGameAdClosed()
    {
        // Only sets a flag; Update reads it on the next frame and quits there.
        quitApp = true;
    }
}
