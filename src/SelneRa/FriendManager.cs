/*
 * Keeps the local player's friends in a list on one Photon-aware component, which static helpers
 * reach once Awake has stored the instance. LoadFBFriends waits on Facebook's friend callback,
 * re-subscribing until game friends are available. It then posts their IDs to a web service, and
 * OnGetAllBuddies parses the reply and appends it. Lookups by buddy code or UUID return null
 * before the instance exists. Whether notifications show depends on a static flag combined with a
 * stored player preference.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SelneRa;

/// <summary>
/// This manager manages the player's friend list.
/// </summary>

namespace SelneRa
{
	public class FriendManager : Photon.PunBehaviour
	{
		#region Instance Variables
		
		public static Action OnFriendStatusChangedEvent = null;	
		static bool mCanShowNotification = false;
		
		#endregion
	
		#region Other Variables
		
		static FriendManager mInstance = null;
		List<CGPlayerInfo>  mFriends = new List<CGPlayerInfo>();
		
		
		#endregion
		
		#region Public Properties
		
		public List<CGPlayerInfo> pFriends {
			get {
				return mFriends;
			}
		}
		
		public static FriendManager pInstance {
			get {
				return mInstance;
			}
		}
		
		public int pOnlineFriends {
			get {
				return mFriends.FindAll (e => e._IsOnline && e.pIsBlocked == false).Count;
			}
		}	
		
		/// <summary>
		/// The ShowFriendNotification preference defaults to 1 when it is unset. A stored 0 forces
		/// false whatever the flag says, and the setter changes only the flag.
		/// </summary>
		public static bool pCanShowNotification
		{
			get { 
				bool result = mCanShowNotification;
				if (PlayerPrefs.GetInt("ShowFriendNotification", 1) == 0)
				{
					result = false;
				}
				
				return result; 
			}
			set { mCanShowNotification = value; }
		}
		
		#endregion
		
		#region MonoBehaviour Methods
		
		void Awake ()
		{
			mInstance = this;
		}	
		
		// Use this for initialization
		void Start ()
		{
			enabled = false;
		}
		
		#endregion	
		
		#region Instance Methods
		
		void OnGetAllBuddies (WebServiceEvent inEvent, string inData, object inUserData)
		{
			if (inEvent == WebServiceEvent.COMPLETE) {
				CGDebug.Log ("OnGetAllBuddies  : " + inData, CGDebug.Mask.Friends, CGDebug.Priority.Low);
				if (Utilities.Equals (inData, "false") || Utilities.Equals (inData, "true")) //Sometimes log might send a true part of force update.
					return;
			
				try {
					CGPlayerInfo[] data = JSONDeserializer.Get<CGPlayerInfo[]> (inData);
					for (int i = 0; i < data.Length; ++i) {
						// Entries are appended to the existing list; nothing here clears the list
						// or checks for duplicates.
						mFriends.Add (data [i]);
					}
				} catch (Exception e) {
					CGDebug.LogException (e, CGDebug.Priority.High);
				}
			} else if (inEvent == WebServiceEvent.ERROR) {
				CGDebug.LogError ("Failed to get All buddies", CGDebug.Mask.None, CGDebug.Priority.High);
			}
		}

		#endregion
		
		#region Static Methods
		
		public static void LoadGuestFriends ()
		{
			return;
		}
		
		public static void LoadFBFriends (bool success)
		{
			// Unsubscribing first stops the handler from stacking up, because every branch that
			// has to wait for another friend fetch adds it back.
			FacebookManager.Instance.OnGetFriends -= LoadFBFriends;
			if (success && FacebookManager.pIsLoggedIn) {
				if (FacebookManager.Instance.GameFriends.Count > 0) {
					// The game friends' IDs from GetGameFriendIDs(false) are sent as JSON, and the
					// reply arrives at OnGetAllBuddies on the stored instance.
					WSFacebook.GetFBFriends (new WebServiceEventHandler (mInstance.OnGetAllBuddies), JSONDeserializer.Set (FacebookManager.Instance.GetGameFriendIDs (false)), null);				
				} else {
					// get friends again;
					FacebookManager.Instance.OnGetFriends += LoadFBFriends;
				}
			} else {
				// if failed too, try again
				FacebookManager.Instance.OnGetFriends += LoadFBFriends;	
			}
		}
		
		public static bool IsFriend (string buddyCode)
		{
			return GetFriend (buddyCode)!= null;
		}
		
		public static CGPlayerInfo GetFriend (string buddyCode)
		{
			if (mInstance == null)
				return null;
			
			// Returns the first match only; a null buddyCode matches a friend whose _BuddyCode is
			// null.
			return mInstance.mFriends.Find(e=> e._BuddyCode == buddyCode);
		}
		
		public static CGPlayerInfo GetFriendByUUID (string uuid)
		{
			if (mInstance == null)
				return null;
			
			return mInstance.mFriends.Find (e=> e._UUID == uuid);
		}
		
		public static bool IsBlocked (string uuid)
		{
			return false;
		}

		public static void Dump ()
		{
			foreach (CGPlayerInfo info in mInstance.mFriends) {
				Debug.LogError (info.ToString ());
			}
		}
		
		#endregion
		
	}
}
