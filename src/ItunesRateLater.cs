/*
 * Forwards a click on this object to the linked popup's Later method.
 */
using UnityEngine;

public class ItunesRateLater : MonoBehaviour {

    public ItunesRatePopup popup;

    private void OnClick()
    {
        popup.Later();
    }
}
