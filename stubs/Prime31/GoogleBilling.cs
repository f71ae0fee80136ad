// Stand-in for the Prime31 Google in-app billing plug-in: no store and no payment. Every purchase
// answers unpaid; an inventory query answers with the skus asked and the purchases owned, which are
// none unless a test's own call adds one to GoogleIAB.owned. Each event comes in the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Prime31 {
	public sealed class GooglePurchase {
		public string productId;

		public override string ToString () { return "purchase of " + productId; }
	}

	public sealed class GoogleSkuInfo {
		public string productId;
	}

	public static class GoogleIAB {
		// Stand-in only: what the player already owns.
		public static readonly List<string> owned = new List<string> ();

		static GoogleIAB () { Host.resetting += owned.Clear; }

		public static void init (string publicKey) {
			Console.WriteLine ("Google billing: init");
			Host.next_frame (GoogleIABManager.billing_supported);
		}

		public static void queryInventory (string[] skus) {
			Console.WriteLine ("Google billing: inventory of " + string.Join (", ", skus));
			var purchases = skus.Where (owned.Contains).Select (s => new GooglePurchase { productId = s }).ToList ();
			var infos = skus.Select (s => new GoogleSkuInfo { productId = s }).ToList ();
			Host.next_frame (() => GoogleIABManager.inventory (purchases, infos));
		}

		public static void purchaseProduct (string sku) {
			Console.WriteLine ("Google billing: purchase of " + sku + ", unpaid");
			Host.next_frame (() => GoogleIABManager.purchase_failed ("unpaid: no store here", 1));
		}
	}

	public static class GoogleIABManager {
		public static event Action billingSupportedEvent;
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		public static event Action<string, int> purchaseFailedEvent;

		static GoogleIABManager () {
			Host.resetting += () => {
				billingSupportedEvent = null;
				queryInventorySucceededEvent = null;
				purchaseSucceededEvent = null;
				purchaseFailedEvent = null;
			};
		}

		internal static void billing_supported () {
			if (billingSupportedEvent != null)
				billingSupportedEvent ();
		}

		internal static void inventory (List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) {
			if (queryInventorySucceededEvent != null)
				queryInventorySucceededEvent (purchases, skus);
		}

		internal static void purchase_failed (string error, int response) {
			if (purchaseFailedEvent != null)
				purchaseFailedEvent (error, response);
		}
	}
}
