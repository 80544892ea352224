// Stand-in for the in-app purchase plug-in and the store behind it. It answers unpaid: every
// purchase fails and nothing is owned. Its catalogue is empty unless a test fills it.
using System;
using System.Collections.Generic;
using UnityEngine;

public class IAPProduct
{
	public string productId, price, currencyCode;
}

public static class IAP
{
	internal static List<IAPProduct> catalogue = new List<IAPProduct>();
	internal static bool paid;
	public static List<IAPProduct> androidPurchasedItems = new List<IAPProduct>();

	public static void init(string androidPublicKey) { Debug.Log("[store] init"); }

	public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
	{
		completionHandler(catalogue.FindAll(p => Array.IndexOf(androidSkus, p.productId) >= 0));
	}

	public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler) { Purchase(productId, completionHandler); }
	public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completionHandler) { Purchase(productId, completionHandler); }

	static void Purchase(string productId, Action<bool, string> completionHandler)
	{
		Debug.Log("[store] purchase of " + productId + (paid ? " paid" : " not paid"));
		completionHandler(paid, paid ? null : "not paid");
	}
}

public static class GoogleIAB
{
	public static void consumeProduct(string productId) { Debug.Log("[store] consumed " + productId); }
}
