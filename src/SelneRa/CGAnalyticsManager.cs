using System.Collections.Generic;
using SelneRa.Monetize;
using UnityEngine.Purchasing;

namespace SelneRa
{
	/// <summary>The game's analytics: keeps each in-app purchase it is told of.</summary>
	public static class CGAnalyticsManager
	{
		public static List<IAPRecord> pIAPRecords = new List<IAPRecord>();

		public static void RecordIAP(Product inItem, string inCurrency, int inQuantity)
		{
			IAPRecord record = new IAPRecord();
			record.ProductId = inItem.definition.id;
			record.Price = inItem.metadata.localizedPriceString;
			record.Currency = inCurrency;
			record.Quantity = inQuantity;
			pIAPRecords.Add(record);
			CGDebug.Log("IAP: " + record.ProductId + " " + record.Price + " x" + inQuantity + " (" + inCurrency + ")");
		}
	}
}
