/*
 * Shows a one-time reward panel on devices whose model name contains one of the device strings
 * loaded from XML. Load fetches the XML asynchronously into the static mData. If Show runs before
 * the data arrives, mShowPanel defers the panel until OnDataLoaded. ShowPanel loads and places the
 * panel prefab only when the device matches and CanShow passes; otherwise it marks the
 * notification closed. IsDone is true when the device does not match, the award key exists, or the
 * panel has closed.
 */
using UnityEngine;
using SelneRa;

public class UserNotifySonyExperiaReward : UserNotify
{
    /// <summary>
    /// The key's presence, not its value, marks the reward as already given. This class only checks
    /// for it.
    /// </summary>
    public const string AwardedKey = "SonyExperiaReward";

    private bool mShowPanel;
    private bool mPanelClosed;

    public static SonyExperiaData pData
    {
        get
        {
            return mData;
        }
    }

    public override bool IsReady()
    {
        return ConnectivityMonitor.pIsInternetAvailable;
    }

    private bool pItemAwarded
    {
        get
        {
            return PlayerPrefs.HasKey(AwardedKey);
        }
    }

    public override bool CanShow()
    {
        // HandleOnUIClosed sets mPanelClosed, so after one close or rejection CanShow stays false
        // for this instance.
        return !mPanelClosed && !pItemAwarded && IsReady();
    }

    public override void Load()
    {
        SelneRa.ResourceManager.Load("SonyExperiaData.xml", OnDataLoaded);
    }

    private void OnDataLoaded(ResourceEvent inEvent, string inURL, System.Object inObject, System.Object inUserdata)
    {
        if (inEvent == ResourceEvent.COMPLETE)
        {
            // The cast expects the loaded object to be the XML text.
            mData = Utilities.DeserializeFromXml<SonyExperiaData>((string)inObject, inURL);

            if(mShowPanel)
            {
                ShowPanel();
            }
        }
        else if (inEvent == ResourceEvent.ERROR)
        {
            // On error mData stays null, so a deferred Show never runs. CanShowPanel then returns
            // false and IsDone returns true.
            CGDebug.LogError("ERROR!!! failed to load SonyExperia xml");
        }
    }

    public override void Show()
    {        
        if(mData == null)
        {
            mShowPanel = true;
        }
        else
        {
            ShowPanel();
        }
    }
    
    public override bool IsDone()
    {
        return !CanShowPanel() || pItemAwarded || mPanelClosed;
    }

    private bool CanShowPanel()
    {
        if (mData != null && mData.Devices != null)
        {
            foreach (string device in mData.Devices)
            {
                // This is a substring match: any device model containing the entry text counts.
                if (SystemInfo.deviceModel.Contains(device))
                    return true;
            }
        }

        return false;
    }

    private void ShowPanel()
    {
        if (CanShowPanel() && CanShow())
        {
            ResourceManager.Load("uisonyexperia.unity3d/Panel - SonyExperia", OnWinPanelLoaded);
        }
        else
        {
            // Marking the panel closed when it cannot be shown makes IsDone true and CanShow
            // false.
            HandleOnUIClosed();
        }
    }

    private void OnWinPanelLoaded(ResourceEvent inEvent, string inUrl, System.Object inObject, System.Object inData)
    {
        if (inEvent == ResourceEvent.COMPLETE)
        {
            GameObject instantiatedPanel = GameObject.Instantiate((GameObject)inObject);
            instantiatedPanel.transform.parent = Singleton<GuiManager>.Instance._StatePanels;
            instantiatedPanel.transform.localPosition = Vector3.zero;
            instantiatedPanel.transform.localScale = Vector3.one;

            SonyExperiaPanel sonyExperiaPanel = instantiatedPanel.GetComponent<SonyExperiaPanel>();
            // The notification counts as closed only after the panel's tween-out finishes.
            sonyExperiaPanel.OnTweenOutComplete += HandleOnUIClosed;

            sonyExperiaPanel.ShowItemWon(mData.Silhouette);
        }
    }

    private void HandleOnUIClosed()
    {
        mShowPanel = false;
        mPanelClosed = true;
    }

    /// <summary>
    /// Static, so loaded data is shared by every instance and by pData.
    /// </summary>
    private static SonyExperiaData mData = null;
}
