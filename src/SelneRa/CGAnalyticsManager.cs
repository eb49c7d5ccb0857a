/*
 * Keeps an in-memory list of purchases. RecordIAP copies the store product's id and localized
 * price string into a new record, adds the caller's currency and quantity, then appends and logs
 * it.
 */
using System.Collections.Generic;
using SelneRa.Monetize;
using UnityEngine.Purchasing;

namespace SelneRa
{
	/// <summary>The game's analytics: keeps each in-app purchase it is told of.</summary>
	public static class CGAnalyticsManager
	{
		static List<IAPRecord> mIAPRecords = new List<IAPRecord>();

		/// <summary>
		/// Returns the live list itself, so callers see and can change every record.
		/// </summary>
		public static List<IAPRecord> pIAPRecords { get { return mIAPRecords; } }

		public static void RecordIAP(Product inItem, string inCurrency, int inQuantity)
		{
			IAPRecord record = new IAPRecord();
			record.ProductId = inItem.definition.id;
			record.Price = inItem.metadata.localizedPriceString;
			record.Currency = inCurrency;
			record.Quantity = inQuantity;
			mIAPRecords.Add(record);
			CGDebug.Log("IAP: " + record.ProductId + " " + record.Price + " x" + inQuantity + " (" + inCurrency + ")");
		}
	}
}
