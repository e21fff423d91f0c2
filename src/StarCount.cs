/*
 * Writes a from and a to star count into two labels.
 */
using UnityEngine;

public class StarCount : MonoBehaviour
{
		public UILabel from;
		public UILabel to;
		
		
		public void Init (int fromValue, int toValue)
		{
				from.text = fromValue.ToString ();
				to.text = toValue.ToString ();
		}
}
