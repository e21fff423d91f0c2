// Stand-in for the app store's billing service. It answers every purchase unpaid and restores
// nothing; only a test's own call (answerPaid, ownedProducts) makes it answer otherwise.
using System.Collections.Generic;
using UnityEngine;

public class Store : MonoBehaviour
{
	static bool paid;
	static readonly List<string> owned = new List<string>();

	/// <summary>For tests only: whether purchases are paid from now on.</summary>
	public static void answerPaid(bool value) { paid = value; }

	/// <summary>For tests only: the products a restore returns.</summary>
	public static List<string> ownedProducts { get { return owned; } }

	public static bool purchase(string product)
	{
		Debug.Log("[store] purchase of " + product + ": " + (paid ? "paid" : "not paid"));
		if (paid && !owned.Contains(product)) owned.Add(product);
		return paid;
	}

	public static string[] restore()
	{
		Debug.Log("[store] restore: " + owned.Count + " product(s)");
		return owned.ToArray();
	}
}
