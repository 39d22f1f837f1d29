// Stand-in for Google Play in-app billing through the Prime31 plug-in (GoogleIAB, GoogleIABManager,
// Prime31.Utils). No store is reached and nothing is paid for: billing is supported, the inventory
// holds no purchases and nothing can be consumed; a purchase succeeds only after a test's own PayNext.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
	public override string ToString() { return "GooglePurchase " + productId; }
}

public class GoogleSkuInfo
{
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void Supported() { if (billingSupportedEvent != null) billingSupportedEvent(); }

	internal static void Inventory()
	{
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
	}

	internal static void Purchased(string sku)
	{
		if (purchaseSucceededEvent != null)
			purchaseSucceededEvent(new GooglePurchase { productId = sku });
	}

	internal static void ConsumeFailed(string sku)
	{
		if (consumePurchaseFailedEvent != null)
			consumePurchaseFailedEvent("item not owned: " + sku);
	}
}

public static class GoogleIAB
{
	// The plug-in answers through the manager's events, which arrive on a later frame.
	public static void init(string publicKey) { Engine.NextFrame(GoogleIABManager.Supported); }
	public static void enableLogging(bool shouldEnable) { }
	public static void unbindService() { }
	public static void queryInventory(string[] skus) { Engine.NextFrame(GoogleIABManager.Inventory); }
	static bool s_paid;

	/// <summary>Only a test calls this: the next purchase is paid for.</summary>
	public static void PayNext() { s_paid = true; }

	public static void purchaseProduct(string sku)
	{
		if (!s_paid)
		{
			Debug.Log("Purchase not made: " + sku);
			return;
		}
		s_paid = false;
		Engine.NextFrame(() => GoogleIABManager.Purchased(sku));
	}
	public static void consumeProduct(string sku) { Engine.NextFrame(() => GoogleIABManager.ConsumeFailed(sku)); }
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			List<string> items = new List<string>();
			foreach (object item in (IEnumerable)obj)
				items.Add(item.ToString());
			Debug.Log("[" + string.Join(", ", items) + "]");
		}
	}
}
