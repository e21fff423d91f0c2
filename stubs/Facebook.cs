// Stand-in for the Facebook SDK wrapper (FacebookManager): a plain stand-in that posts nothing and
// says what it would post.
using UnityEngine;

public static class FacebookManager
{
	public static void Init() { Debug.Log("[facebook] initialised"); }

	public static void Publish(string score, string level)
	{
		Debug.Log("[facebook] would post: scored " + score + " on level " + level);
	}
}
