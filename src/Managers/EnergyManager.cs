using System;
using UnityEngine;
using SelneRa;

/// <summary>
/// The player's energy. Unlimited energy lasts until a stored time.
/// </summary>
public class EnergyManager : MonoBehaviour
{
	private const string UNLIMITED_END_KEY = "UnlimitedEnergyEnd";

	private static EnergyManager mInstance;

	// Null when the scene has no EnergyManager.
	public static EnergyManager GetInstance()
	{
		return mInstance;
	}

	public DateTime pUnlimitedEnergyEndTime
	{
		get
		{
			long ticks;
			return long.TryParse(PlayerPrefs.GetString(UNLIMITED_END_KEY, string.Empty), out ticks) ? new DateTime(ticks, DateTimeKind.Utc) : DateTime.MinValue;
		}
	}

	void Awake()
	{
		mInstance = this;
	}

	// Turning it on adds inMinutes to any time left; off ends it now.
	public void SetUnlimitedEnergyStatus(bool inStatus, int inMinutes)
	{
		DateTime end = DateTime.MinValue;
		if (inStatus)
		{
			DateTime now = ServerTime.pCurrentTime;
			end = (pUnlimitedEnergyEndTime > now ? pUnlimitedEnergyEndTime : now).AddMinutes(inMinutes);
		}
		PlayerPrefs.SetString(UNLIMITED_END_KEY, end.Ticks.ToString());
		PlayerPrefs.Save();
	}
}
