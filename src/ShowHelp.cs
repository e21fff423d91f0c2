/*
 * A click calls ShowHelp on the current Menu instance.
 */
using UnityEngine;

public class ShowHelp : MonoBehaviour {

    private void OnClick()
    {
        Menu.getInstance().ShowHelp();
    }
}
