using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using SelneRa;

namespace SelneRa
{
    /// <summary>
    /// Individiual purchase's data
    /// Stored into a list by CGPurchaseHistory
    /// IMPORTANT : Do not remove as this object is serialized into a json
    /// </summary>
    public  class CGPurchaseHistoryData
    {
        public DateTime   _TimeOfPurchase;
        public string     _ProductId;
        public double     _Price;
        /// <summary>
        /// Parameterless constructor lets the JSON serializer create instances.
        /// </summary>
        public CGPurchaseHistoryData() { }
        public CGPurchaseHistoryData(CGMarkeItem item)
        {
            this._ProductId    =  item._ProductId;
            // Stamped with server time, the same clock the day windows measure against.
            this._TimeOfPurchase = ServerTime.pCurrentTime;
            this._Price          = item._Price;
        }
    }

    [Serializable]
    public class CGPurchaseHistory
    {
        public List<CGPurchaseHistoryData> _PurchaseHistory = new List<CGPurchaseHistoryData>();
        public CGPurchaseHistory()
        {
        }

        /// <summary>
        ///  Total Money the player has spent in dollars upto now :
        /// </summary>
        public float  _TotalDollarsSpent
        {
            get
            {
                List<CGPurchaseHistoryData> TotalPurchaseHistory =  GetPurchases();
                return GetExpenditureFor(TotalPurchaseHistory);
            }
        }

        /// <summary>
        /// Total money spent in the last 30 days : 
        /// </summary>
        public float  _TotalDollarsSpentInLast30Days
        {
            get
            {
                List<CGPurchaseHistoryData> TotalPurchaseHistory =  GetPurchasesWithinTheLast(30);
                return GetExpenditureFor(TotalPurchaseHistory);
            }
        }

        /// <summary>
        /// Total money spent in the last 7 days : 
        /// </summary>
        public float _TotalDollarsSpentInLast7Days
        {
            get
            {
                List<CGPurchaseHistoryData> TotalPurchaseHistory =  GetPurchasesWithinTheLast(7);
                return  GetExpenditureFor(TotalPurchaseHistory);
            }
        }
        /// <summary>
        /// Returns true if the player has made in-app purchases
        /// </summary>
        public bool  pIsPayingUser
        {
            get
            {
                // Reads the stored purchase counter, not this history, so it can be true while the
                // list is empty.
                return AccountManager.GetInt(UiPurchase.InAppPurchasedKey,0) > 0;
            }
        }

        //--------------------------Get Purchase History information with respect to time -----------------------
        public List<CGPurchaseHistoryData>  GetPurchases()
        {
            return GetPurchasesWithinTheLast(-1);

        }
        public List<CGPurchaseHistoryData>  GetPurchasesWithinTheLast(int days = -1)
        {
            if (days == -1)
            {
                // -1 returns the stored list itself, not a copy, so callers that change it change
                // the history.
                return _PurchaseHistory;
            }
            // A purchase counts if it is less than days + 1 days old, so the 7-day window includes
            // something bought 7.5 days ago but not 8.2 days ago. Timestamps after the current
            // server time give negative ages and always count.
            return _PurchaseHistory.FindAll(item => (ServerTime.pCurrentTime.Subtract(item._TimeOfPurchase)).TotalDays < days + 1);
        }


        //----------------------------Purchase History  functions ---------------------------------
        public void AddPurchaseToHistory(CGMarkeItem item)
        {
            CGPurchaseHistoryData singlePurchaseData = new CGPurchaseHistoryData(item);
            _PurchaseHistory.Add(singlePurchaseData);
            CGDebug.LogWarning("Number Of Items Purchased : " + _PurchaseHistory.Count, CGDebug.Mask.None, CGDebug.Priority.Mid);
        }

        public float GetExpenditureFor(List<CGPurchaseHistoryData> items)
        {
            // The double total is cast to float, which can lose precision on large sums.
            return (float)GetExpenditureInDouble(items);

        }
        /// <summary>
        /// Summed in double and returns 0 for an empty list.
        /// </summary>
        public double GetExpenditureInDouble(List<CGPurchaseHistoryData> items)
        {
            double value = 0;
            foreach (CGPurchaseHistoryData item in items)
            {
                value += item._Price;
            }
            return value;
        }
    }

}
