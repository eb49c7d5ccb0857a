/*
 * Shows a timed sale offer as a UI panel and carries out its purchase. ShowSalePromoPanel
 * instantiates the prefab when no exclusive UI is up. Start then claims exclusivity, hooks the
 * buttons and store purchase events, and fills the labels, reward rows and offer image from the
 * promotion that SalePromoManager currently selects. Each SalePromoItem row shows one reward's
 * count and loads its icon after a one-second delay. A successful purchase grants every reward by
 * type, records the sale as bought and closes the panel; closing unhooks the store events, and
 * OnHideUI tears the panel down once the hide tween finishes.
 */
using System.Collections;
using UnityEngine;
using System;

/// <summary>
/// One reward row cloned from the panel's template. Init must run before FetchIcon, because
/// FetchIcon reads mReward.
/// </summary>
public class SalePromoItem : MonoBehaviour
{
    public UILabel _Count;
    public UILabel _PlusSymbol;
    public UITexture _Icon;

    SelneRa.Promotion.Sale.SalePromoRewards mReward;

    public void Init(SelneRa.Promotion.Sale.SalePromoRewards inReward, bool isLastItem)
    {
        mReward = inReward;

        // Energy rewards get an "hr" suffix, so a count of 2 shows "2hr"; every other type shows
        // the bare number.
        if(inReward.Type.Equals("Energy"))
        {
            _Count.text = inReward.Count.ToString() + "hr";
        }
        else
        {
            _Count.text = inReward.Count.ToString();
        }

        // Only the last row hides its plus sign: with three rewards, rows 0 and 1 show it and row
        // 2 does not.
        _PlusSymbol.gameObject.SetActive(isLastItem == false);
        StartCoroutine(FetchIcon());
    }

    IEnumerator FetchIcon()
    {
        // Waits one second before requesting the icon, so the row stays blank until then.
        yield return new WaitForSeconds(1.0f);
        SelneRa.ResourceManager.LoadRaw(mReward.IconPath, OnItemTextureLoaded);
    }

    void OnItemTextureLoaded(SelneRa.ResourceEvent inEvent, string inURL, object inObject, object inUserData)
    {
        // Only a completed load that yields a Texture is applied; failures and other object types
        // leave the icon unchanged.
        if (inEvent == SelneRa.ResourceEvent.COMPLETE && inObject != null && inObject is Texture)
        {
            _Icon.mainTexture = inObject as Texture;
        }
    }
}


public class SalePromoPanel : GuiPanel
{
    public UIButton _BuyButton;
    public UILabel _Title;
    public UILabel _Timer;
    public UILabel _Discount;
    public UILabel _OriginalPrice;
    public UILabel _OriginalValue;
    public UILabel _DiscountedPrice;

    public UITexture _PromoItemPic;
    public GameObject _LoadingCursor;
    public SalePromoItem _Template;
    public UITable _Table;

    /// <summary>
    /// Set by ShowSalePromoPanel and cleared in OnHideUI, so other code can tell whether a panel
    /// instance exists.
    /// </summary>
    public static bool pIsShowing = false;
    /// <summary>
    /// Seconds since the timer label last refreshed; reaching 1 makes Update refresh it.
    /// </summary>
    private float mElapsedTime = 0.0f;
    private string mOfferEndsText;

    /// <summary>
    /// Raised from OnHideUI after the panel is destroyed and pIsShowing is cleared.
    /// </summary>
    public static event Action OnSalePromoClosed;

    protected override void Awake()
    {
        base.Awake();

        _LoadingCursor.SetActive(false);
        // Built once with a trailing space, so Update only has to append the formatted remaining
        // time.
        mOfferEndsText = Localization.Get("offer_ends_in") + " ";
    }

    public void Start()
    {
        // Claims exclusive UI. ShowSalePromoPanel refuses to open another panel while any
        // exclusive UI is set, and OnHideUI releases it.
        CGUI.SetExclusive(this);

        if (_BackButton)
        {
            UIEventListener.Get(_BackButton.gameObject).onClickBegin += delegate
            {
                OnClose();
            };
        }

        if (_BuyButton)
        {
            UIEventListener.Get(_BuyButton.gameObject).onClickBegin += delegate
            {
                OnBuyItem();
            };
        }

        // Teardown waits for the end of the hide tween that OnClose starts.
        OnTweenOutComplete += OnHideUI;

        if (SalePromoManager.pSalePromoItem != null)
        {
            SetupItem(SalePromoManager.pSalePromoItem);
        }
        else
        {
            // With no selected promotion, the stall panel that ShowSalePromoPanel switched on is
            // still switched off.
            GuiManager.SetStallPanelActive(false);
        }

        // These are static events, so OnClose removes them again; OnHideUI does not.
        SelneRa.CGPurchaseManager.OnItemPurchaseStarted += HandleOnItemPurchaseStarted;
        SelneRa.CGPurchaseManager.OnItemPurchased += OnItemPurchased;
        SelneRa.CGPurchaseManager.OnItemPurchaseCancel += OnItemPurchaseCancel;
        SelneRa.CGPurchaseManager.OnUnexpectedError += OnPurchaseFailed;
    }

    private void OnItemPurchaseCancel(UnityEngine.Purchasing.Product obj)
    {
        // A cancelled purchase shows the same failure popup, with 0 passed as the error value.
        OnPurchaseFailed(0);
    }

    private void OnPurchaseFailed(int obj)
    {
        GuiManager.Instance.popupPanel.ShowPanel("purchase_failed", false);
    }

    private void HandleOnItemPurchaseStarted(UnityEngine.Purchasing.Product obj)
    {
        PopupData popupData = new PopupData();
        popupData.message = "purchase_inprogress";
        popupData.showOk = false;

        // The in-progress popup has no OK button; the later purchase callbacks show their own
        // popups.
        GuiManager.Instance.popupPanel.ShowPanel(popupData, true);
    }

    private void OnHideUI()
    {
        // Unsubscribes itself first, so this teardown runs once per panel.
        OnTweenOutComplete -= OnHideUI;

        CGUI.RemoveExclusive(this);
        Destroy(gameObject);

        pIsShowing = false;

        if (OnSalePromoClosed != null)
        {
            OnSalePromoClosed();
        }
    }

    void OnClose()
    {
        SelneRa.CGPurchaseManager.OnItemPurchaseStarted -= HandleOnItemPurchaseStarted;
        SelneRa.CGPurchaseManager.OnItemPurchased -= OnItemPurchased;

        SelneRa.CGPurchaseManager.OnItemPurchaseCancel -= OnItemPurchaseCancel;
        SelneRa.CGPurchaseManager.OnUnexpectedError -= OnPurchaseFailed;

        Hide(true);
    }

    void SetupItem(SelneRa.Promotion.Sale.SalePromoItemData salePromoItem)
    {
        try
        {
            if (salePromoItem != null)
            {
                _Title.text = salePromoItem.GetTitle();

                // Starting at 1 makes the first Update refresh the timer label at once rather than
                // after a second.
                mElapsedTime = 1.0f;

                string priceString = string.Empty;
                // Store metadata supplies a localized price string. When the lookup returns null
                // or an empty string, the label falls back to "$" plus the configured _Price.
                UnityEngine.Purchasing.Product item = SelneRa.CGPurchaseManager.GetItemsMetadata(salePromoItem._ProductIdOriginal);

                if (item != null)
                {
                    priceString = item.metadata.localizedPriceString;
                }

                Debug.Log("Original Item Price : " + priceString);

                _OriginalValue.text = string.IsNullOrEmpty(priceString) ? "$" + salePromoItem._Price.ToString() : priceString;
                _OriginalPrice.text = Localization.Get("original_value");

                // The discounted price is looked up by the in-store product id, while the original
                // value used _ProductIdOriginal.
                item = SelneRa.CGPurchaseManager.GetItemsMetadata(salePromoItem._ProductId);

                if (item != null)
                {
                    priceString = item.metadata.localizedPriceString;
                }

                _DiscountedPrice.text = string.IsNullOrEmpty(priceString) ? "$" + salePromoItem._Price.ToString() : priceString;
                Debug.Log("Discounted Item Price : " + priceString);

                // The discount shows as a percentage, so 30 displays as "30%".
                _Discount.text = salePromoItem._Discount.ToString() + "%";

                if (salePromoItem.PromoRewards != null)
                {
                    for (int i = 0; i < salePromoItem.PromoRewards.Length; ++i)
                    {
                        SelneRa.Promotion.Sale.SalePromoRewards reward = salePromoItem.PromoRewards[i];
                        if (reward != null)
                        {
                            // Each non-null reward clones the template under the table. Null
                            // entries are skipped but still count toward the last-index check
                            // passed to Init.
                            GameObject newItem = NGUITools.AddChild(_Table.gameObject, _Template.gameObject);

                            if (newItem != null)
                            {
                                newItem.SetActive(true);

                                SalePromoItem itemData = newItem.GetComponent<SalePromoItem>();
                                itemData.Init(reward, i == salePromoItem.PromoRewards.Length - 1);
                            }
                        }
                    }

                    // Reposition runs on the table 0.1 seconds later rather than immediately.
                    _Table.Invoke("Reposition", 0.1f);
                }

                GuiManager.SetStallPanelActive(false);
                // The loading cursor stays visible until OnItemTextureLoaded sees the image load
                // complete or fail.
                _LoadingCursor.SetActive(true);

                StartCoroutine(FetchIcon());
            }
            else
            {
                GuiManager.SetStallPanelActive(false);
                SelneRa.CGDebug.LogError("CGMarkeItem is null", SelneRa.CGDebug.Mask.None, SelneRa.CGDebug.Priority.High);
            }
        }
        catch (Exception e)
        {
            // Any exception while filling the panel is logged, the stall panel is cleared, and a
            // web-service failure popup is shown whose callback hides the panel.
            SelneRa.CGDebug.LogError("PromoSalePanel::SetupItem-> " + e.Message);

            GuiManager.SetStallPanelActive(false);
            GuiManager.Instance.popupPanel.ShowPanel(Localization.Get("webservice_failed"), HideAndAnimate, false);
        }
    }

    IEnumerator FetchIcon()
    {
        // Reads the manager's current promotion when the one-second delay ends, not the item that
        // was passed to SetupItem.
        yield return new WaitForSeconds(1.0f);
        SelneRa.ResourceManager.LoadRaw(SalePromoManager.pSalePromoItem._IconPath, OnItemTextureLoaded);
    }

    void OnItemTextureLoaded(SelneRa.ResourceEvent inEvent, string inURL, object inObject, object inUserData)
    {
        if (inEvent == SelneRa.ResourceEvent.COMPLETE && inObject != null && inObject is Texture)
        {
            _PromoItemPic.mainTexture = inObject as Texture;
        }

        // The cursor hides on both completion and failure; other events leave it running.
        if (inEvent == SelneRa.ResourceEvent.COMPLETE || inEvent == SelneRa.ResourceEvent.FAILED)
        {
            if (_LoadingCursor != null)
            {
                _LoadingCursor.SetActive(false);
            }
        }
    }

    // Callback function when the purchase completes successfully.
    void OnItemPurchased(UnityEngine.Purchasing.Product inItem, string inText)
    {
        // Marks the account as having an in-app purchase. That moves it from FreeUser to PaidUser
        // targeting in SalePromoManager.IsSalePromoAvailable.
        SelneRa.AccountManager.AddData(UiPurchase.InAppPurchasedKey, 1);
        SelneRa.AccountManager.Save();

        // Rewards are granted before SalePromoPurchased, because that call clears pSalePromoItem;
        // in the reverse order there would be nothing to read here.
        if (SalePromoManager.pSalePromoItem.PromoRewards != null)
        {
            for (int i = 0; i < SalePromoManager.pSalePromoItem.PromoRewards.Length; ++i)
            {
                SelneRa.Promotion.Sale.SalePromoRewards reward = SalePromoManager.pSalePromoItem.PromoRewards[i];
                if (reward != null)
                {
                    // Reward types are matched by exact string: Coins go to crowns, Cash to hard
                    // currency and Energy to unlimited energy. Any other type is ignored.
                    if (reward.Type == "Coins")
                    {
                        PlayerIOManager.UserData.AddCrowns(reward.Count);
                    }
                    else if(reward.Type == "Cash")
                    {
                        PlayerIOManager.UserData.AddHardCurrency(reward.Count);
                    }
                    else if(reward.Type == "Energy")
                    {
                        if(EnergyManager.GetInstance() != null)
                        {
                            // Passes Count × 60, so a count of 2 sends 120 to
                            // SetUnlimitedEnergyStatus. Nothing is granted when there is no energy
                            // manager.
                            EnergyManager.GetInstance().SetUnlimitedEnergyStatus(true, reward.Count * 60 );
                        }
                    }
                }
            }

            // Records the sale id and re-selects the next offer; the Save that follows persists
            // that record.
            SalePromoManager.SalePromoPurchased(SalePromoManager.pSalePromoItem._SaleId);
            SelneRa.AccountManager.Save();
        }

        GuiManager.Instance.popupPanel.ShowPanel("purchase_success", false);

        // Unhooks the store events and starts the hide, so the analytics call below runs after the
        // panel has begun hiding.
        OnClose();

        try
        {
            // Catches and logs any exception here, so it does not escape the purchase callback
            // after the rewards are already granted.
            SelneRa.CGAnalyticsManager.RecordIAP(inItem, CurrencyType.HeartsPack.ToString(), 1);
        }
        catch (System.Exception e)
        {
            SelneRa.CGDebug.LogError("Error occurred while recording IAP event " + inItem.metadata.localizedPriceString + "\t" + e.Message);
        }
    }

    void OnBuyItem()
    {
        // Buys the discounted product; the outcome arrives through the store events hooked in
        // Start.
        SelneRa.CGPurchaseManager.BuyItem(SalePromoManager.pSalePromoItem._ProductId);
    }

    public static void ShowSalePromoPanel()
    {
        // Only one exclusive UI may be up; otherwise the request is logged and dropped.
        if (CGUI.pCurrentExclusiveUI == null)
        {
            pIsShowing = true;

            // The stall panel stays on until Start or SetupItem switches it off.
            GuiManager.SetStallPanelActive(true, false);
            GameObject panel = GameObject.Instantiate(SelneRa.ResourceManager.LoadFromResources<GameObject>("Panel - SalePromo"));
            panel.transform.parent = GuiManager.Instance._OverlayPanels;

            // Reset after reparenting, so the panel sits at the overlay's origin at unit scale.
            panel.transform.localScale = Vector3.one;
            panel.transform.localPosition = Vector3.zero;

            SalePromoPanel promoPanel = panel.GetComponent<SalePromoPanel>();
            promoPanel.Show(true);
        }
        else
        {
            SelneRa.CGDebug.LogWarning("Trying to show a new popup when exclusive UI is on");
        }
    }

    public override void Update()
    {
        base.Update();
        mElapsedTime += Time.deltaTime;

        // Refreshes at most once per second; any time past 1 second is dropped by the reset.
        if(mElapsedTime >= 1.0f)
        {
            mElapsedTime = 0.0f;

            // Reading pTimeRemaining can make the manager recompute it from the offer's end time
            // when it is zero.
            _Timer.text = mOfferEndsText + SelneRa.TimeUtilities.GetTimerString(SalePromoManager.pInstance.pTimeRemaining);
        }
    }
}
