/*
 * Forwards a click on this object to the linked popup's SendRate method.
 */
using UnityEngine;

public class SendRate : MonoBehaviour {

    public RatePopup ratePopup;

    private void OnClick()
    {
        ratePopup.SendRate();
    }


}
