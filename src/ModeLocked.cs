/*
 * Writes two star counts, from and to, into their labels.
 */
using UnityEngine;

public class ModeLocked : MonoBehaviour
{
		public UILabel fromValue;
		public UILabel toValue;
	
		public void Init (int from, int to)
		{
				fromValue.text = from.ToString ();
				toValue.text = to.ToString ();
		}
	
	
}
