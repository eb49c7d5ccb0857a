/*
 * Loads a per-platform cross-promotion entry from MoreGames.xml and drives a button that opens a
 * panel for it. Awake hides the button, registers the singleton, requests the XML and subscribes
 * for reloads. XMLLoadEvents then keeps the entry for the running platform and, when its bundle is
 * not installed and ShowIconOnMap is set, fetches the icon. The icon callback puts the texture on
 * the button and shows it, so the button stays hidden until an icon arrives. Regaining focus
 * repeats the install check, and a click on the button opens the panel.
 */
#region namespaces
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using SelneRa;
using System.Xml.Serialization;
#endregion

#region struct/classes

/// <summary>
/// One promotion entry as read from the XML; the manager itself reads only Platform, IconPath,
/// BundleIdentifier and ShowIconOnMap, and hands the whole entry to the panel.
/// </summary>
[Serializable]
public class MoreGamesItem
{
    public PlatformUtilities.Platform Platform;
    public string Name;
    public string AssetURL;
    public string IconPath;
    public string BundleIdentifier;
    public string StoreLink;
    public string Description;
    public int LaunchSessionsToShowMoreGames;
    public int ShowMoreGamesAfterSession;
    public bool ShowIconOnMap;
    public bool ShowOnLaunch;
    public bool ShowFullScreen;
};

/// <summary>
/// The root element must be MoreGames with no namespace for the XML text to deserialize into this
/// type.
/// </summary>
[Serializable, XmlRoot(ElementName="MoreGames", Namespace = "")]
public class MoreGamesData
{
    public List<MoreGamesItem> info;
}

#endregion struct/classes

public class MoreGamesManager : Singleton<MoreGamesManager>
{
    #region members
    //Editor Properties
    public GameObject _MoreGamesButton;

    /// <summary>
    /// Entry chosen for the running platform; it is null until a load finds a match, and a later
    /// load without a match does not clear it.
    /// </summary>
    private MoreGamesItem mMoreGamesItem;
    #endregion members

    #region properties
    public MoreGamesItem pMoreGamesItem { get { return mMoreGamesItem; } }
    #endregion properties

    #region methods
    // Use this for initialization
    void Awake()
    {
        if(_MoreGamesButton != null)
        {
            // Clicks route through HandleMoreGames, and the button stays hidden until an icon
            // texture has loaded.
            UIEventListener.Get(_MoreGamesButton).onClick += HandleMoreGames;
            _MoreGamesButton.SetActive(false);
        }
        RegisterSingleton(this);
        LoadXML("MoreGames.xml");
        // Each time the update manager signals this file, LoadXML runs again with the file name.
        UpdateManager.AddUpdateListener("MoreGames.xml", LoadXML);
    }

    void LoadXML(string fileName)
    {
        ResourceManager.Load(fileName, XMLLoadEvents);
    }
    void OnDestroy()
    {
        // Unsubscribes so the update manager no longer calls LoadXML on a destroyed manager.
        UpdateManager.RemoveUpdateListener("MoreGames.xml", LoadXML);
    }
    void XMLLoadEvents(ResourceEvent inEvent, string inURL, object inObject, object inUserdata)
    {
        if(inEvent == ResourceEvent.COMPLETE)
        {
            try{
                string xmlText = inObject as string;
                if(!String.IsNullOrEmpty(xmlText))
                {
                    // The first entry whose Platform equals the current platform wins; any later
                    // entries for the same platform are ignored.
                    MoreGamesData data = Utilities.DeserializeFromXml<MoreGamesData>(xmlText, inURL, true);
                    PlatformUtilities.Platform platform = PlatformUtilities.GetCurrentPlatform();
                    foreach(MoreGamesItem item in data.info)
                    {
                        if(item.Platform == platform)
                        {
                            this.mMoreGamesItem = item;
                            break;
                        }
                    }
                    if(mMoreGamesItem != null)
                    {
                        // The icon, and with it the button, is loaded only when the promoted
                        // bundle is not installed and the entry asks for a map icon.
                        if(!IsAppInstalled())
                        {
                            if(mMoreGamesItem.ShowIconOnMap)
                            {
                                LoadIcon(mMoreGamesItem.IconPath);
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                CGDebug.LogError("MoreGames: Failed to deserialize xml : " + e.Message);
            }
            // Reached after success or after a caught exception, so the loaded XML resource is
            // released either way.
            ResourceManager.Unload(inURL);
        }
        else if(inEvent == ResourceEvent.ERROR)
        {
            CGDebug.LogError("MoreGames : Failed to load the xml : " + inURL);
        }
    }

    void OnApplicationFocus(bool inFocus)
    {
        // Without a matched entry, a focus change does nothing.
        if(inFocus && mMoreGamesItem != null)
        {
            if(!IsAppInstalled() && mMoreGamesItem.ShowIconOnMap == true)
            {
                // Waits one second in FetchIcon before reloading the icon, and the icon callback
                // shows the button again.
                StartCoroutine(FetchIcon());
            }
            else
            {
                if(_MoreGamesButton != null)
                {
                    // The app is installed or the map icon is off, so the button is hidden.
                    _MoreGamesButton.SetActive(false);
                }
            }
        }
    }
    IEnumerator FetchIcon()
    {
        yield return new WaitForSeconds(1.0f);
        LoadIcon(mMoreGamesItem.IconPath);
    }

    public bool IsAppInstalled()
    {
        // Needs a matched entry; with none, dereferencing mMoreGamesItem throws.
        return MobileUtilities.IsAppInstalled(mMoreGamesItem.BundleIdentifier);
    }

    void LoadIcon(string inPath)
    {
        ResourceManager.LoadRaw(inPath, OnIconLoadedEvent);
    }
    void OnIconLoadedEvent(ResourceEvent inEvent, string inURL, object inObject, object inUserData)
    {
        // Only a Texture result enables the button; a failed or non-texture load leaves the button
        // as it was.
        if(inEvent == ResourceEvent.COMPLETE && inObject != null && inObject is Texture)
        {
            // Searches inactive children too, because the button is usually still hidden at this
            // point.
            UITexture texture = _MoreGamesButton != null ? _MoreGamesButton.GetComponentInChildren<UITexture>(true) : null;
            if(texture != null)
            {
                texture.mainTexture = inObject as Texture;
            }
            if(_MoreGamesButton != null)
            {
                _MoreGamesButton.SetActive(true);
            }
        }
    }

    public void ShowMoreGamesPanel()
    {
        // Without internet, the no-connection popup is shown instead of the panel.
        if(!ConnectivityMonitor.pIsInternetAvailable)
        {
            GuiManager.ShowNoInternetPopUp();
            return;
        }
        // The panel opens only when no exclusive UI is showing; otherwise the call just logs a
        // warning.
        if(CGUI.pCurrentExclusiveUI == null)
        {
            GuiManager.SetStallPanelActive(true);
            GameObject panel = GameObject.Instantiate(ResourceManager.LoadFromResources<GameObject>("Panel - MoreGames"));
            MoreGamesPanel mgPanel = panel.GetComponent<MoreGamesPanel>();
            // Passes the matched entry, which is null if no platform match has been found yet.
            mgPanel.SetUpGame(mMoreGamesItem);
            // Assigning the parent this way keeps the world transform, so local scale and position
            // are reset to place the panel at the overlay's origin at unit size.
            panel.transform.parent = GuiManager.Instance._OverlayPanels;
            panel.transform.localScale = Vector3.one;
            panel.transform.localPosition = Vector3.zero;
        }
        else
        {
            CGDebug.LogWarning("Trying to show a new popup when exclusive UI is on");
        }
    }

    void HandleMoreGames(GameObject inObj)
    {
        // Clicks from any object other than the configured button are ignored.
        if(inObj == _MoreGamesButton)
        {
            ShowMoreGamesPanel();
        }
    }
    #endregion methods
};
