// Stand-in for the phone app store's in-app billing. No store is behind it: it charges nothing and
// answers every purchase as not paid; only a test's own call may set paid.
using UnityEngine;

public static class AppStore
{
	public static bool paid;

	/// <summary>True when the purchase of the product completed.</summary>
	public static bool Buy(string productId)
	{
		Debug.Log("AppStore: " + productId + (paid ? " paid" : " not paid"));
		return paid;
	}
}
