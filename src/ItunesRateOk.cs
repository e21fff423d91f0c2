/*
 * Forwards a click on this object to the linked popup's GoToRate method.
 */
using UnityEngine;

public class ItunesRateOk : MonoBehaviour {

    public ItunesRatePopup popup;

    private void OnClick()
    {
        popup.GoToRate();
    }
}
