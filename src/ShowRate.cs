/*
 * A click calls showRate on the menu controller singleton.
 */
using UnityEngine;

public class ShowRate : MonoBehaviour
{
    private void OnClick()
    {
        MenuController.getInstance().showRate();
    }
}
