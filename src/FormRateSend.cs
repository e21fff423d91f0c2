/*
 * Forwards a click on this object to the linked popup's Send method.
 */
using UnityEngine;

public class FormRateSend : MonoBehaviour {

    public FormPopup popup;

    private void OnClick()
    {
        popup.Send();
    }
}
