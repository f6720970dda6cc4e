// Stand-in for the in-app billing plug-in (not its code): no store, so nothing is ever paid for. A
// purchase answers false and a restore finds nothing, unless a test's own call to MarkOwned (visible
// to the tests only) has marked the product owned.
using System;
using System.Collections.Generic;

public class IAP
{
	internal static List<string> owned = new List<string>();

	internal static void MarkOwned(string productId)
	{
		owned.Add(productId);
	}

	public static void init()
	{
	}

	/// <summary>
	/// The store holds no products, so the list comes back empty.
	/// </summary>
	public static void requestProductData(string[] nonConsumableIdentifiers, string[] productIdentifiers, Action<string[]> completion)
	{
		completion(new string[0]);
	}

	public static void purchaseNonconsumableProduct(string productId, Action<bool> completion)
	{
		bool paid = owned.Contains(productId);
		Console.WriteLine("[billing] purchase " + productId + ": " + (paid ? "owned" : "not paid"));
		completion(paid);
	}

	public static void restoreCompletedTransactions(Action<string> completion)
	{
		Console.WriteLine("[billing] restore: " + (owned.Count == 0 ? "nothing owned" : string.Join(", ", owned)));
		foreach (string productId in owned.ToArray()) {
			completion(productId);
		}
	}
}
