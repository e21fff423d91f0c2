/*
 * Forwards a click on this object to the linked popup's Later method.
 */
using UnityEngine;

public class FormRateLater : MonoBehaviour {

    public FormPopup popup;

    private void OnClick()
    {
        popup.Later();
    }
}
