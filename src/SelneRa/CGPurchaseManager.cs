using System;
using System.Globalization;
using UnityEngine.Purchasing;

namespace SelneRa
{
	/// <summary>
	/// In-app purchases through the app store. The catalogue of PurchaseItems.xml is read once and given to the store
	/// whenever the store lacks one of its products. Listeners hear each step of a purchase.
	/// </summary>
	public static class CGPurchaseManager
	{
		public static event Action<Product> OnItemPurchaseStarted;
		public static event Action<Product, string> OnItemPurchased;
		public static event Action<Product> OnItemPurchaseCancel;
		public static event Action<int> OnUnexpectedError;

		static CGStoreData mStoreData;

		/// <summary>True when the store sells that product.</summary>
		public static bool IsItemAvailable(string inProductId)
		{
			return GetItemsMetadata(inProductId) != null;
		}

		/// <summary>The store's product (price, availability), or null when the store does not sell it.</summary>
		public static Product GetItemsMetadata(string inProductId)
		{
			InitStore();
			return string.IsNullOrEmpty(inProductId) ? null : AppStore.GetProduct(inProductId);
		}

		public static void BuyItem(string inProductId)
		{
			Product product = GetItemsMetadata(inProductId);
			if (!IsItemAvailable(inProductId))
			{
				CGDebug.LogError("CGPurchaseManager: cannot buy " + inProductId);
				SendPurchaseFailedEvent(0);
				return;
			}
			SendPurchaseStartedEvent(product);
			AppStore.Purchase(inProductId, delegate(string inId, bool inPaid, string inError)
			{
				if (inPaid)
					SendPurchasedEvent(inId);
				else if (inError == "cancelled")
					SendPurchaseCancelEvent(product);
				else
				{
					CGDebug.LogError("CGPurchaseManager: purchase of " + inId + " failed: " + inError);
					SendPurchaseFailedEvent(0);
				}
			});
		}

		public static void SendPurchaseStartedEvent(Product inProduct)
		{
			if (OnItemPurchaseStarted != null)
				OnItemPurchaseStarted(inProduct);
		}

		public static void SendPurchasedEvent(string inProductId)
		{
			if (OnItemPurchased != null)
				OnItemPurchased(AppStore.GetProduct(inProductId), inProductId);
		}

		public static void SendPurchaseCancelEvent(Product inProduct)
		{
			if (OnItemPurchaseCancel != null)
				OnItemPurchaseCancel(inProduct);
		}

		public static void SendPurchaseFailedEvent(int inErrorCode)
		{
			if (OnUnexpectedError != null)
				OnUnexpectedError(inErrorCode);
		}

		static void InitStore()
		{
			if (mStoreData == null)
			{
				ResourceManager.Load("PurchaseItems.xml", delegate(ResourceEvent inEvent, string inURL, object inObject, object inUserData)
				{
					if (inEvent == ResourceEvent.COMPLETE)
						mStoreData = Utilities.DeserializeFromXml<CGStoreData>((string)inObject, inURL);
				}, null, true);
			}
			if (mStoreData == null || mStoreData._MarketItems == null)
				return;
			foreach (CGMarkeItem item in mStoreData._MarketItems)
			{
				if (AppStore.GetProduct(item._ProductId) == null)
					AppStore.AddProduct(item._ProductId, "$" + item._Price.ToString("0.00", CultureInfo.InvariantCulture));
			}
		}
	}
}
