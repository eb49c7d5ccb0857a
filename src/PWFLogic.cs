/*
 * Fetches the player's friend challenges from a web service, filters them, and reports how many
 * are still open; it also serves as the state that shows the play-with-friends UI. GetChallenges
 * stores the callback and map panel, resets the open count and sends the request. OnGetChallenges
 * rebuilds the shared static list, adds a pending, unexpired host challenge, counts open
 * challenges and newly seen ones for the alert, then returns the open count. Init later uses that
 * count and list to choose the starting tab.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

public class PWFLogic : StateBase
{
	/// <summary>
	/// Static and shared: each completed response replaces the list, and RemoveChallenge edits it
	/// in place.
	/// </summary>
	public static List<CGChallengeData> mChallenges = null;
	private Action<int> OnChallengesReady;
	public UiFriendChallengeNotification _Notification;
	private int mOpenChallengesCount;
	/// <summary>
	/// Challenge IDs already announced; never cleared, so each ID raises the alert at most once per
	/// instance.
	/// </summary>
	private List<string> mNotificationChallenges = new List<string>();
	private CareerMapPanel mMapPanel;
	
	protected override void OnAwake()
	{
		base.OnAwake();
		// Clicking the map's alert opens the challenges.
		UIEventListener.Get(_Notification.gameObject).onClick += (go) =>
		{
			_Notification.gameObject.SetActive(false);
			fsm.ChangeState(States.PWF);
		};
	}
	
	public void GetChallenges(Action<int> inCallback, CareerMapPanel inMapPanel)
	{
		OnChallengesReady = inCallback;
		// Reset before the request because OnGetChallenges adds to this count.
		mOpenChallengesCount = 0;
		mMapPanel = inMapPanel;
		
		if(FacebookManager.pIsLoggedIn)
		Singleton<HostSystem>.Instance.InitiateHostChallenge();
		
		SelneRa.WSChallengeSystem.GetChallenges(OnGetChallenges, null);
	}
	
	private void OnGetChallenges(SelneRa.WebServiceEvent inEvent, string inData, object inUserData)
	{
		// On any other event, nothing is updated and the callback is never called.
		if(inEvent == SelneRa.WebServiceEvent.COMPLETE)
		{
			int notificationCount = 0;
			string lastPlayerName = string.Empty;
			
			mChallenges = new List<CGChallengeData>(JSONDeserializer.Get<CGChallengeData[]>(inData));
			
			CGChallengeData hostChallengeData = HostChallengeSystem.GetHostChallenge();
			
			if(hostChallengeData != null && 
			   hostChallengeData.State == CGChallengeData.ChallengeState.Pending &&
			   !hostChallengeData.HasExpired())
			{
				if (mChallenges == null) mChallenges = new List<CGChallengeData>();
				mChallenges.Add(hostChallengeData);
			}	


			if(mChallenges != null)
			{
				foreach(var info in mChallenges)
				{
					//Check if user is blocked.
					if(SelneRa.FriendManager.IsBlocked(info.Challenger))
					{
						SelneRa.CGDebug.Log("User " + info.Challenger + " is blocked. skipping challenge" , SelneRa.CGDebug.Mask.Gameplay , SelneRa.CGDebug.Priority.Low);
						continue;
						
					}
					
					// Accepted challenges are skipped only while their completion time is still
					// ahead; expiry is checked only for non-accepted ones.
					if(info.State == CGChallengeData.ChallengeState.Accepted)
					{
						if (info.ChallengeCompletionTime < SelneRa.ServerTime.pCurrentTime)
						{
						}
						else
						{
							SelneRa.CGDebug.Log("Challenge Accepted, Still has time to complete : " + (info.ChallengeCompletionTime - SelneRa.ServerTime.pCurrentTime).TotalSeconds,SelneRa.CGDebug.Mask.Gameplay, SelneRa.CGDebug.Priority.Low);
							continue;
						}
					}
					else if(info.HasExpired())
					{
						SelneRa.CGDebug.Log("Challenge Expired. Moving to next item",SelneRa.CGDebug.Mask.None , SelneRa.CGDebug.Priority.Low);
						continue;
					}
					
					// With one new challenge, the alert names its challenger; with three, it shows
					// the count 3.
					if(!mNotificationChallenges.Contains(info.ChallengeID) && !info.IsComplete() && info.State != CGChallengeData.ChallengeState.Rejected)
					{
						notificationCount++;
						lastPlayerName = info.ChallengerName;
						mNotificationChallenges.Add(info.ChallengeID);
					}
					// Counted even if already announced, complete or rejected, as long as it
					// passed the filters above.
					mOpenChallengesCount ++;
				}
			}
			
			string strMessage = string.Empty;
			if(notificationCount == 1)
			{
				strMessage = string.Format(Localization.Get("challenge_notification_one"), lastPlayerName);
			}
			else if(notificationCount > 1)
			{
				strMessage = string.Format(Localization.Get("challenge_notification_more"),notificationCount);
			}	

			//Notification will start only when Map panel is open.
			if(_Notification!=null && !string.IsNullOrEmpty(strMessage) && mMapPanel.isShown)
			{
				_Notification.SetNotificationText(strMessage);	
			}			
			
			if(OnChallengesReady != null)
			OnChallengesReady(mOpenChallengesCount);			
		}
	}
	
	#region - CALLBACK FUNCTIONS - 
	protected override void Init()
	{
		base.Init();
		
		string defaultTab = mOpenChallengesCount > 0 ? "Inbox" : "Friends";
		
		UiPlayWithFriends.ShowUI(defaultTab, mChallenges);
		
		// DeInit removes this handler, so leaving and re-entering the state adds only one
		// subscription.
		UiPlayWithFriends.OnClosingUI +=	OnClickingBack;
	}
	
	protected override void DeInit()
	{
		UiPlayWithFriends.OnClosingUI -=	OnClickingBack;
		base.DeInit();
	}
	
	void OnClickingBack()
	{
		fsm.ChangeState(States.CareerMap);
	}
	#endregion
	
	public void RemoveChallenge(CGChallengeData inData)
    {
		if(inData != null)
		{
			// Matches by ID and removes only the first match; mChallenges must already be filled.
			for(int iCount = 0; iCount < mChallenges.Count; iCount++)
			{
				if(mChallenges[iCount].ChallengeID == inData.ChallengeID)
				{
					mChallenges.RemoveAt(iCount);
					break;
				}
			}
		}
	}
	
}
