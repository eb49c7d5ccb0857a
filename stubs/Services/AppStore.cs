// Stand-in for the app store behind Unity IAP: not the store; purchases answer unpaid unless a test's own call makes the next one paid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class AppStore
	{
		static Dictionary<string, Product> mProducts = new Dictionary<string, Product>();
		static bool mNextPurchasePaid;

		public static void AddProduct(string id, string localizedPrice)
		{
			mProducts[id] = new Product(id, localizedPrice);
		}

		public static Product GetProduct(string id)
		{
			Product product;
			return id != null && mProducts.TryGetValue(id, out product) ? product : null;
		}

		// Tests only: the next purchase is paid.
		public static void SetNextPurchasePaid(bool paid)
		{
			mNextPurchasePaid = paid;
		}

		public static void Purchase(string id, Action<string, bool, string> done)
		{
			if (GetProduct(id) == null)
				done(id, false, "unknown product");
			else if (mNextPurchasePaid)
			{
				mNextPurchasePaid = false;
				done(id, true, null);
			}
			else
				done(id, false, "cancelled");
		}

		public static void Clear()
		{
			mProducts.Clear();
			mNextPurchasePaid = false;
		}
	}
}
