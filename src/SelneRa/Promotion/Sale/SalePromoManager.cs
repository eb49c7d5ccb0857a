/*
 * Loads sale promotions from an XML asset, picks the one currently on offer and counts down its
 * remaining time. SalePromoData, SalePromoItemData and SalePromoRewards mirror the XML layout. A
 * single SalePromoManager instance loads the asset in Start, and again whenever the update manager
 * reports a new version. Each load deserializes the list, selects the current offer, converts its
 * end time to remaining seconds and reports availability through OnSaleEvent. Update counts that
 * time down once per second and reports false when it reaches zero, while SalePromoPurchased
 * records a bought sale and selects again.
 */
using System;
using System.Globalization;
using UnityEngine;
using SelneRa;
using SelneRa.Promotion.Sale;

namespace SelneRa.Promotion.Sale
{
    /// <summary>
    /// The XML root holds one SalePromoItem element per offer, and the offers are walked in file
    /// order.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "SalePromoData", Namespace = "")]
    public class SalePromoData
    {
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "SalePromoItem")]
        public SalePromoItemData[] Items;
    }

    /// <summary>
    /// SalePromoPanel matches Type against Coins, Cash and Energy.
    /// </summary>
    public class SalePromoRewards
    {
        public string Type;
        public int Count;
        public string IconPath;
    }

    [Serializable]
    public class SalePromoItemData
    {
        public enum TargetUserType
        {
            FreeUser,
            PaidUser,
            All
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "SaleId")]
        public string _SaleId;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "TargetUserType")]
        public TargetUserType _UserType = TargetUserType.All;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "IconPath")]
        public string _IconPath;

        /// <summary>
        /// Start and end times are parsed with the MM/dd/yyyy hh:mm tt pattern under the invariant
        /// culture, which means a 12-hour clock with an AM/PM designator.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "StartTime")]
        public string _StartTime;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "EndTime")]
        public string _EndTime;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "OriginalPrice")]
        public float _OriginalPrice;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Discount")]
        public float _Discount;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ProductIdInStore")]
        public string _ProductId;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ProductIdInStoreOriginal")]
        public string _ProductIdOriginal;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "PriceInDollars")]
        public double _Price;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "PromoRewards")]
        public SalePromoRewards[] PromoRewards;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "LaunchSessionsToShowSalePromo")]
        public int LaunchSessionsToShowSalePromo;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "FocusSessionsToShowSalePromo")]
        public int FocusSessionsToShowSalePromo;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "Titles")]
        public Locale[] _Titles;

        /// <summary>
        /// Returns the ID of the first title whose Language equals the current localization
        /// language. It returns an empty string when nothing matches or there are no titles.
        /// </summary>
        public string GetTitle()
        {
            if (_Titles != null)
            {
                for (int i = 0; i < _Titles.Length; ++i)
                {
                    if (Localization.language.Equals(_Titles[i].Language))
                        return _Titles[i].ID;
                }
            }

            return string.Empty;
        }

    };
}

public class SalePromoManager : MonoBehaviour
{
    private long mTimeRemaining = 0;
    private float mElapsedTime = 0.0f;
    /// <summary>
    /// Receives true when an offer is selected, and false when none is or when its countdown ends.
    /// </summary>
    public static Action<bool> OnSaleEvent = null;

    private static SalePromoData mSalePromoItems;
    /// <summary>
    /// Shared selection that SalePromoPanel reads through pSalePromoItem; every call to
    /// IsSalePromoAvailable overwrites it.
    /// </summary>
    private static SalePromoItemData mCurrentSalePromo;

    private static SalePromoManager mInstance = null;
    public static SalePromoManager pInstance
    {
        get
        {
            return mInstance;
        }
    }

    public static SalePromoItemData pSalePromoItem
    {
        get
        {
            return mCurrentSalePromo;
        }
    }

    public long pTimeRemaining
    {
        get
        {
            // Zero means not yet computed or expired, so the getter recomputes from the current
            // offer. With no offer, SetupItem logs an error and the value stays 0.
            if (mTimeRemaining == 0)
            {
                SetupItem(mCurrentSalePromo);
            }

            return mTimeRemaining;
        }
    }

    void Awake()
    {
        // Keeps the first instance; later copies destroy their own GameObject.
        if (mInstance == null)
        {
            mInstance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    
    private void OnDestroy()
    {
        // Only the live instance registered the listener in Start, so only it removes it.
        if (mInstance == this)
        {
            UpdateManager.RemoveUpdateListener("SalePromoItems.xml", LoadXML);
        }
    }

	// Use this for initialization
	void Start()
    {
        LoadXML("SalePromoItems.xml");
        // New versions of the asset reported by the update manager go through the same load path.
        UpdateManager.AddUpdateListener("SalePromoItems.xml", LoadXML);
    }

    static bool IsSalePromoPurchased(string itemID)
    {
        // Purchases are remembered per sale id under the key SalePromoPurchased- followed by the
        // id.
        return SelneRa.AccountManager.HasKey("SalePromoPurchased-" + itemID);
    }

    public static void SalePromoPurchased(string itemID)
    {
        OneSignalWrapper.AddTag("PayingSalePacks", "1");

        SelneRa.AccountManager.AddData("SalePromoPurchased-" + itemID, 1);
        mCurrentSalePromo = null;
        // Zero makes pTimeRemaining count down from the end of the offer selected next.
        if (mInstance != null)
            mInstance.mTimeRemaining = 0;

        if(OnSaleEvent != null)
        {
            OnSaleEvent(IsSalePromoAvailable());
        }
    }

    /// <summary>
    /// Walks items in file order. It skips bought, store-unready and wrong-audience items and
    /// selects the first one inside its window, or none.
    /// </summary>
    public static bool IsSalePromoAvailable()
    {       
        // Cleared first, so a call with no data or no eligible item returns false.
        mCurrentSalePromo = null;
        if(mSalePromoItems != null && mSalePromoItems.Items != null)
        {
            for (int i = 0; i < mSalePromoItems.Items.Length; ++i)
            {
                if(IsSalePromoPurchased(mSalePromoItems.Items[i]._SaleId))
                {
                    SelneRa.CGDebug.Log("User has already purchased : " + mSalePromoItems.Items[i]._SaleId, SelneRa.CGDebug.Mask.Sale, SelneRa.CGDebug.Priority.Low);
                    continue;
                }

                if (SelneRa.CGPurchaseManager.IsItemAvailable(mSalePromoItems.Items[i]._ProductId) == false)
                {
                    SelneRa.CGDebug.Log("Item not ready to be purchased : " + mSalePromoItems.Items[i]._ProductId, SelneRa.CGDebug.Mask.Sale, SelneRa.CGDebug.Priority.Low);
                    continue;
                }

                // PaidUser offers need the in-app purchase flag above 0, and FreeUser offers need
                // it at 0; All matches both.
                if (mSalePromoItems.Items[i]._UserType == SalePromoItemData.TargetUserType.PaidUser && SelneRa.AccountManager.GetInt(UiPurchase.InAppPurchasedKey, 0) == 0)
                {
                    continue;
                }
                else if (mSalePromoItems.Items[i]._UserType == SalePromoItemData.TargetUserType.FreeUser && SelneRa.AccountManager.GetInt(UiPurchase.InAppPurchasedKey, 0) > 0)
                {
                    continue;
                }

                // ParseExact throws on a malformed time and ends the walk. The load handler's
                // catch covers the call that it makes.
                DateTime saleStartDateTime = DateTime.ParseExact(mSalePromoItems.Items[i]._StartTime.Trim(), "MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture);
                DateTime saleEndDateTime = DateTime.ParseExact(mSalePromoItems.Items[i]._EndTime.Trim(), "MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture);

                // The window includes its start time and excludes its end time, and both are
                // compared against server time.
                if (SelneRa.ServerTime.pCurrentTime >= saleStartDateTime && SelneRa.ServerTime.pCurrentTime < saleEndDateTime)
                { 
                    SelneRa.CGDebug.Log("Item ready for sale : " + mSalePromoItems.Items[i]._SaleId, SelneRa.CGDebug.Mask.Sale, SelneRa.CGDebug.Priority.Low);
   
                    mCurrentSalePromo = mSalePromoItems.Items[i];
                    break;
                }
                else
                {
                    SelneRa.CGDebug.Log("Item NOT ready for sale : " + mSalePromoItems.Items[i]._SaleId, SelneRa.CGDebug.Mask.Sale, SelneRa.CGDebug.Priority.Low);
                    mCurrentSalePromo = null;
                }
            }
        }

        return (mCurrentSalePromo != null);
    }

    void SetupItem(SalePromoItemData salePromoItem)
    {
        try
        {
            if (salePromoItem != null)
            {
                DateTime saleEndDateTime = DateTime.ParseExact(salePromoItem._EndTime.Trim(), "MM/dd/yyyy hh:mm tt", CultureInfo.InvariantCulture);
                // Seconds left are truncated to a whole number, so 90.7 seconds becomes 90.
                mTimeRemaining = (long)(saleEndDateTime - SelneRa.ServerTime.pCurrentTime).TotalSeconds;
            }
            else
            {
                // With no item, the stall panel is switched off and an error is logged.
                GuiManager.SetStallPanelActive(false);

                CGDebug.LogError("CGMarkeItem is null", CGDebug.Mask.None, CGDebug.Priority.High);
            }
        }
        catch (Exception e)
        {
            CGDebug.LogException("PromoSalePanel::SetupItem-> " + e.Message, CGDebug.Priority.High);
        }
    }

	// Update is called once per frame
	void Update()
    {
        mElapsedTime += Time.deltaTime;

        // Counts down only while time remains; mElapsedTime is reset only after a tick.
        if (mTimeRemaining > 0 && mElapsedTime >= 1.0f)
        {
            mTimeRemaining -= 1;

            // Fires on the tick that brings the count to zero or below.
            if(mTimeRemaining <= 0 && OnSaleEvent != null)
            {
                OnSaleEvent(false);
            }

            mElapsedTime = 0.0f;
        }
    }

    void LoadXML(string assetName)
    {
        // StoreXMLLoadEvents receives the load result.
        ResourceManager.Load(assetName, StoreXMLLoadEvents, null, true);
    }

    void StoreXMLLoadEvents(ResourceEvent inEvent, string inURL, object inObject, object inUserdata)
    {
        if (inEvent == ResourceEvent.COMPLETE)
        {
            try
            {
                string xmlString = inObject as string;

                if (string.IsNullOrEmpty(xmlString) == false)
                {
                    // Replaces the whole list, then runs selection, countdown setup and
                    // notification in that order, so listeners see the new offer's state.
                    mSalePromoItems = Utilities.DeserializeFromXml<SalePromoData>(xmlString, inURL);                    
                    bool isItemAvailable =  IsSalePromoAvailable();

                    if (mCurrentSalePromo != null)
                    {
                        SetupItem(mCurrentSalePromo);
                    }

                    if (OnSaleEvent != null)
                    {
                        OnSaleEvent(isItemAvailable);
                    }
                }
            }
            catch (Exception e)
            {
                CGDebug.LogError("SalePromoPanel: Failed to deserialize Store Data xml : " + e.Message, CGDebug.Mask.None, CGDebug.Priority.High);
            }

            // Unload the loaded store xml file.
            SelneRa.ResourceManager.Unload(inURL);
        }
        else if(inEvent == ResourceEvent.FAILED)
        {
            // A failed load is only logged; the earlier data and current offer stay as they were.
            CGDebug.LogError("SalePromoPanel : Failed to load the store data xml : " + inURL, CGDebug.Mask.None, CGDebug.Priority.High);
        }
    }
}
