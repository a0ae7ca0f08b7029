// Stand-in for the OpenIAB in-app billing plug-in (namespace OnePF), not the plug-in itself: no
// store is reached. It answers unpaid: a purchase fails, unless a test's own call sets
// takesPayment; then the store takes the payment and the events follow from what was bought.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
	public enum OptionsVerifyMode { VERIFY_ONLY_KNOWN }
	public enum SearchStrategy { INSTALLER_THEN_BEST_FIT }

	public class Options
	{
		public int checkInventoryTimeoutMs, discoveryTimeoutMs;
		public bool checkInventory;
		public OptionsVerifyMode verifyMode;
		public string[] prefferedStoreNames, availableStoreNames;
		public Dictionary<string, string> storeKeys;
		public SearchStrategy storeSearchStrategy;
	}

	public static class OpenIAB_Android
	{
		public const string STORE_GOOGLE = "com.google.play";
	}

	public class Purchase
	{
		public string Sku;
		public override string ToString() => "Purchase " + Sku;
	}

	public class Inventory
	{
		internal readonly Dictionary<string, Purchase> purchases = new Dictionary<string, Purchase>();
		public bool HasPurchase(string sku) => purchases.ContainsKey(sku);
		public Purchase GetPurchase(string sku) => purchases.TryGetValue(sku, out Purchase p) ? p : null;
		public override string ToString() => "Inventory: " + string.Join(", ", purchases.Keys);
	}

	public static class OpenIABEventManager
	{
		public static event Action billingSupportedEvent;
		public static event Action<string> billingNotSupportedEvent;
		public static event Action<Inventory> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<Purchase> purchaseSucceededEvent;
		public static event Action<int, string> purchaseFailedEvent;
		public static event Action<Purchase> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;

		internal static void BillingSupported() => billingSupportedEvent?.Invoke();
		internal static void InventoryQueried(Inventory inventory) => queryInventorySucceededEvent?.Invoke(inventory);
		internal static void Purchased(Purchase purchase) => purchaseSucceededEvent?.Invoke(purchase);
		internal static void PurchaseFailed(int code, string message) => purchaseFailedEvent?.Invoke(code, message);
		internal static void Consumed(Purchase purchase) => consumePurchaseSucceededEvent?.Invoke(purchase);
		internal static void ConsumeFailed(string error) => consumePurchaseFailedEvent?.Invoke(error);
	}

	public static class OpenIAB
	{
		/// <summary>Test only: the store takes payment for purchases. No start or setting sets it.</summary>
		public static bool takesPayment;
		static readonly Inventory owned = new Inventory();

		public static void init(Options options)
		{
			Engine.Print("billing: init");
			OpenIABEventManager.BillingSupported();
		}

		public static void mapSku(string sku, string storeName, string storeSku) { }

		public static void purchaseProduct(string sku, string developerPayload)
		{
			Engine.Print("billing: purchase " + sku);
			if (!takesPayment)
			{
				OpenIABEventManager.PurchaseFailed(-1005, "payment not taken");
				return;
			}
			var purchase = new Purchase { Sku = sku };
			owned.purchases[sku] = purchase;
			OpenIABEventManager.Purchased(purchase);
		}

		public static void queryInventory(string[] skus)
		{
			Engine.Print("billing: query inventory");
			var found = new Inventory();
			foreach (string sku in skus)
				if (owned.HasPurchase(sku)) found.purchases[sku] = owned.GetPurchase(sku);
			OpenIABEventManager.InventoryQueried(found);
		}

		public static void consumeProduct(Purchase purchase)
		{
			Engine.Print("billing: consume " + purchase.Sku);
			if (owned.purchases.Remove(purchase.Sku)) OpenIABEventManager.Consumed(purchase);
			else OpenIABEventManager.ConsumeFailed("not owned: " + purchase.Sku);
		}
	}
}
