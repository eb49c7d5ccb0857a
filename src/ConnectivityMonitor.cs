/*
 * Keeps one persistent instance that reports whether the internet is reachable and raises
 * OnInternetStateChange when the verifier's status changes or the force-down flag toggles.
 * Availability needs NetVerified status and a clear _ForceInternetDown, which SetInternetState or
 * the inspector sets.
 */
using UnityEngine;

using SelneRa;

[RequireComponent(typeof(InternetReachabilityVerifier))]
public class ConnectivityMonitor : BaseBehaviour
{
    private static ConnectivityMonitor mInstance = null;

    /// <summary>
    /// Called when there is a change in connectivity.
    /// </summary>
    public static System.Action<bool> OnInternetStateChange =  null;
    //--------------------
    public bool _ForceInternetDown = false;
    /// <summary>
    /// Last seen value of _ForceInternetDown, so Update fires the event once per toggle.
    /// </summary>
    bool mForceInternetDown = false;
    //----------------------
    //----------------------------------------------------------------
    #region Properties
    //----------------------------------------------------------------
    public static bool  pIsInternetAvailable
    {
        get
        {
            if (mInstance != null)
            {
                if (mInstance._ForceInternetDown)
                {
                    return false;
                }
                // Any status other than NetVerified counts as unreachable.
                return (InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.NetVerified);
            }
            // With no instance yet, the internet is reported unavailable.
            return false;
        }
    }
    
    #endregion
    void Awake()
    {
        if (mInstance == null)
        {
            mInstance = this;
            DontDestroyOnLoad(gameObject);

            // Outside the editor both flags start cleared, so a saved inspector value never forces
            // offline mode in a build.
            if(!PlatformUtilities.IsEditor())
            {
                _ForceInternetDown = false;
                mForceInternetDown = false;
            }
        }
        else
        {
            // A duplicate destroys its own GameObject, leaving the first instance as the static
            // property's source.
            Destroy(gameObject);
        }
    }

    void Start()
    {
        InternetReachabilityVerifier.Instance.statusChangedDelegate += this.OnInternetStateChangedEvent;
    }

    void Update()
    {
        if (_ForceInternetDown != mForceInternetDown)
        {
            mForceInternetDown = _ForceInternetDown;
            if(OnInternetStateChange != null)
            {
                OnInternetStateChange(pIsInternetAvailable);
            }
        }
    }

    void OnInternetStateChangedEvent(InternetReachabilityVerifier.Status newStatus)
    {
        if (OnInternetStateChange != null)
        {
            OnInternetStateChange(pIsInternetAvailable);
        }
    }

    public static void SetInternetState(bool isDown)
    {
        if(mInstance != null)
        {
            mInstance._ForceInternetDown = isDown;
        }
    }
}
