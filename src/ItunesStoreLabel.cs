/*
 * On Awake, hides this object when its store type is ISTORE and leaves it shown for GOOGLE.
 */
using UnityEngine;

public class ItunesStoreLabel : MonoBehaviour {

	public enum StoreType {GOOGLE, ISTORE};

	public StoreType type;

	void Awake () 
	{		
		switch (type) {
			case StoreType.GOOGLE:
				break;
			case StoreType.ISTORE:
				NGUITools.SetActive(gameObject, false);
				break;
		}
	}
}
