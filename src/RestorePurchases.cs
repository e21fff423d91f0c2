/*
 * Hides itself at Start; a click restores payments, passing the Menu instance's object when one
 * exists and no target otherwise.
 */
using UnityEngine;

public class RestorePurchases : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		NGUITools.SetActive(gameObject, false);	
	}
	
	private void OnClick () 
	{
        Debug.Log("Restore");

        if (Menu.getInstance() != null)
        {
            PaymentSystem.restorePayments(Menu.getInstance().gameObject);
        }
        else
            PaymentSystem.restorePayments();
	}
}
