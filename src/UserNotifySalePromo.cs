/*
 * Decides when the sale promo panel opens as one UserNotify step, and only while a promo item
 * exists and the internet is available. CanShow and Show apply the same two tests. The launch test
 * passes when the stored LaunchCount is a multiple of the item's launch interval and the panel has
 * not yet opened on launch. The focus test passes when the focus count has changed since the last
 * focus-driven show and is a positive multiple of the focus interval. ShowPromoPanel raises
 * mSalePromoOpened until the panel's close event fires, and IsDone waits on that flag. Every path
 * in Show that does not open the panel clears the flag, so IsDone does not wait.
 */
using UnityEngine;
using SelneRa;

public class UserNotifySalePromo : UserNotify
{
    private bool mShownOnLaunch = false;
    private bool mSalePromoOpened = false;
    /// <summary>
    /// Starts at -1 so it differs from any real focus count on the first check. It then holds the
    /// focus count at which the focus test last opened the panel.
    /// </summary>
    private int mPreviousFocusCount = -1;

    public override bool IsReady()
    {
        return SalePromoManager.pSalePromoItem != null && ConnectivityMonitor.pIsInternetAvailable;
    }

    public override bool pShownOnLaunch
    {
        get
        {
            return mShownOnLaunch;
        }
        set
        {
            mShownOnLaunch = value;
        }
    }

    public override bool CanShow()
    {
        if (IsReady())
        {
            if (!SalePromoPanel.pIsShowing)
            {
                // A missing item gives -1, and the "> 0" checks below reject that interval.
                int launchSessionsToShowSalePromo = SalePromoManager.pSalePromoItem != null ? SalePromoManager.pSalePromoItem.LaunchSessionsToShowSalePromo : -1;
                int focusSessionsToShowSalePromo = SalePromoManager.pSalePromoItem != null ? SalePromoManager.pSalePromoItem.FocusSessionsToShowSalePromo : -1;
                // With no stored count this is -1. In C#, -1 % 3 is -1, so the launch test fails,
                // but with an interval of 1, -1 % 1 is 0 and it passes. With an interval of 3,
                // launch counts 3 and 6 pass.
                int launchesCount = PlayerPrefs.GetInt("LaunchCount", -1);

                // Once Show has set pShownOnLaunch, only the focus test below can return true.
                if(!pShownOnLaunch && launchSessionsToShowSalePromo > 0 && launchesCount % launchSessionsToShowSalePromo == 0)
                {
                    return true;
                }
                if (mPreviousFocusCount != UserNotifyManager.pFocusCount)
                {
                    // With a focus interval of 2, counts 2, 4 and 6 pass. A count of 0 is excluded
                    // even though 0 % 2 is 0.
                    if (focusSessionsToShowSalePromo > 0 && UserNotifyManager.pFocusCount > 0 && UserNotifyManager.pFocusCount % SalePromoManager.pSalePromoItem.FocusSessionsToShowSalePromo == 0)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    public override void Show ()
    {
        if(IsReady())
        {
            if (!SalePromoPanel.pIsShowing)
            {
                int launchSessionsToShowSalePromo = SalePromoManager.pSalePromoItem != null ? SalePromoManager.pSalePromoItem.LaunchSessionsToShowSalePromo : -1;
                int focusSessionsToShowSalePromo = SalePromoManager.pSalePromoItem != null ? SalePromoManager.pSalePromoItem.FocusSessionsToShowSalePromo : -1;
                int launchesCount = PlayerPrefs.GetInt("LaunchCount", -1);

                if (!pShownOnLaunch && launchSessionsToShowSalePromo > 0 && launchesCount % launchSessionsToShowSalePromo == 0)
                {
                    // Set before opening, so a second Show at the same launch count falls through
                    // to the focus test.
                    pShownOnLaunch = true;
                    ShowPromoPanel();
                }

                else if (mPreviousFocusCount != UserNotifyManager.pFocusCount)
                {
                    if (focusSessionsToShowSalePromo > 0 && UserNotifyManager.pFocusCount > 0 && UserNotifyManager.pFocusCount % SalePromoManager.pSalePromoItem.FocusSessionsToShowSalePromo == 0)
                    {
                        ShowPromoPanel();

                        // Storing the count stops this same focus count from passing the focus
                        // test again in CanShow or Show.
                        mPreviousFocusCount = UserNotifyManager.pFocusCount;
                    }
                    else
                    {
                        // Leaving the flag clear here lets IsDone return true at once, without
                        // waiting on a panel.
                        mSalePromoOpened = false;
                    }
                }
                else
                {
                    mSalePromoOpened = false;
                }
            }
            else
            {
                mSalePromoOpened = false;
            }
        }
        else
        {
            mSalePromoOpened = false;
        }
    }

    /// <summary>
    /// The panel's close event clears mSalePromoOpened, which IsDone waits on, and removes its handler.
    /// </summary>
    private void ShowPromoPanel()
    {
        // Raised before the panel opens, so IsDone stays false until the close handler below runs.
        mSalePromoOpened = true;
        SalePromoPanel.ShowSalePromoPanel();
        // Declared as null first so the lambda can name itself. Each opening registers a new
        // handler that removes itself after the first close.
        System.Action onClosed = null;
        onClosed = () =>
        {
            mSalePromoOpened = false;
            SalePromoPanel.OnSalePromoClosed -= onClosed;
        };
        SalePromoPanel.OnSalePromoClosed += onClosed;
    }

    public override bool IsDone()
    {
        // Done requires both that the promo panel has closed and that no exclusive GuiPanel is
        // open.
        return !mSalePromoOpened && GuiPanel._ExclusiveCount == 0;
    }

}
