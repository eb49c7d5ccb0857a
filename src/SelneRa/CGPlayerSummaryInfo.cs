/*
 * Holds the player records used for a friends list, plus a small request object that pairs a UUID
 * with a texture callback. CGPlayerInfo is serialized with JsonFx, which skips the online and busy
 * flags. It sorts by a derived weight so that higher-weighted players come first. A non-guest's
 * display name is looked up from Facebook by UUID.
 */
using UnityEngine;
using System;

namespace SelneRa
{
	public class GetImageRequest
	{
		public string _UUID;
		public Action<string, Texture> _Event;
		
		public GetImageRequest(string uuid, Action<string, Texture> inEvent)
		{
			_UUID = uuid;
			_Event = inEvent;
		}
	}
	
	[Serializable]
	public class CGPlayerInfo : IComparable
	{
		public bool _IsGuest = true;
		public string _Name;
		
		[JsonFx.Json.JsonIgnore]
		public bool _IsOnline;
		
		[JsonFx.Json.JsonIgnore]
		public bool _IsBusy;
		
		public bool _UseAvatarPic;
		public string _UUID;
		public string _BuddyCode;
    public int _TotalTournamentsWon;
		public int _TotalTournamentsPlayed;
    public int _TotalPlayed;
    public int _TotalWins;
    public int _TotalLost;
    public int _Level;

		public string _Country = "NoCountry";
		
		public CGPlayerInfo ()
		{
		}
			
		/// <summary>
		/// Offline players weigh 0, online guests weigh 1 and online Facebook players weigh 2. A
		/// blocked player starts at -1, so a blocked online guest weighs 0.
		/// </summary>
		int pWeight
		{
			get { 
				int weight  = 0;
				if (pIsBlocked) {
					weight = -1;
				}
	
				if(_IsOnline)
				{
					weight ++;
					if(!_IsGuest)
					{
						weight++;
					}
	
				}
				
				return weight;
			}
		}
		
		[JsonFx.Json.JsonIgnore]
		public string Name {
			get {
				if (!_IsGuest) {
					return FacebookManager.Instance.GetFBNameByID (_UUID);
				} else {	
					return _Name;
				}
			}
		}
		
		[JsonFx.Json.JsonIgnore]
		public bool pIsBlocked {
			get {
				return false;
			}
		}
		
		public override string ToString ()
		{
			return string.Format ("{0}\t {1} \t {2}\t {3} \t {4}", Name, _IsOnline ? "Online" : "offline", _IsBusy ? "Busy" : "Available", _IsGuest ? "Guest" : "FB", pIsBlocked ? "Blocked" : "Active");
		}
		
		#region IComparable implementation
		
		public int CompareTo (object other)
		{
			CGPlayerInfo otherPlayer = (CGPlayerInfo)other;
			// The operands are swapped so that sorting runs in descending order of weight. An
			// argument that is not a CGPlayerInfo throws on the cast.
			return otherPlayer.pWeight.CompareTo (this.pWeight);
		}
		
		#endregion
		
	}
}
