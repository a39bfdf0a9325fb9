// Stands in for the Google Play in-app billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase)
// that the game's MyGoogleIABEventListener talks to. The store answers UNPAID (purchase failed)
// unless a test has called SetPaid(true); a paid purchase is owned until it is consumed and comes
// with the order as JSON and the store's signature of it. Answers arrive on the next frame.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
	public string originalJson;
	public string signature;
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;

	internal static void Succeeded(GooglePurchase p) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(p); }
	internal static void Failed(string error) { if (purchaseFailedEvent != null) purchaseFailedEvent(error); }
}

public static class GoogleIAB
{
	static bool paid;
	static int orders;
	static readonly HashSet<string> owned = new HashSet<string>();

	// For tests only: whether the player pays for the purchases that follow.
	public static void SetPaid(bool value) { paid = value; }

	public static void purchaseProduct(string sku)
	{
		Host.Post(() =>
		{
			if (!paid) { GoogleIABManager.Failed("User canceled"); return; }
			if (!owned.Add(sku)) { GoogleIABManager.Failed("Item Already Owned"); return; }
			string json = "{\"orderId\":\"GPA.0000-" + (++orders) + "\",\"productId\":\"" + sku + "\",\"purchaseTime\":"
				+ DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + ",\"purchaseState\":0}";
			GoogleIABManager.Succeeded(new GooglePurchase { productId = sku, originalJson = json, signature = Sign(json) });
		});
	}

	public static void consumeProduct(string sku) { owned.Remove(sku); }

	internal static string Sign(string data) { return Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(data))); }
}
