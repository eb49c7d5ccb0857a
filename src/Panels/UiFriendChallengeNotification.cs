using UnityEngine;

/// <summary>
/// The map's alert about new friends' challenges.
/// </summary>
public class UiFriendChallengeNotification : MonoBehaviour
{
	public UILabel _Text;

	public void SetNotificationText(string inText)
	{
		_Text.text = inText;
		SelneRa.CGDebug.Log("Challenge alert: " + inText, SelneRa.CGDebug.Mask.Friends);
		gameObject.SetActive(true);
	}
}
