using UnityEngine;

/// <summary>
/// The player's persistent game data, kept as JSON in PlayerPrefs under
/// DefaultData.PERSISTENT_DATA_PLAYERPREFS_KEY.
/// </summary>
public static class Data
{
	static PersistentData mPersistent;
	static string mSavedJson;

	/// <summary>
	/// Read from PlayerPrefs on first use and again whenever the stored JSON no longer matches the
	/// last one read or saved.
	/// </summary>
	public static PersistentData Persistent
	{
		get
		{
			string json = PlayerPrefs.GetString(DefaultData.PERSISTENT_DATA_PLAYERPREFS_KEY, string.Empty);
			if (mPersistent == null || json != mSavedJson)
			{
				// Cleared first so setters run by the reader do not save the old data.
				mPersistent = null;
				PersistentData data = string.IsNullOrEmpty(json) ? new PersistentData() : JSONDeserializer.Get<PersistentData>(json);
				mSavedJson = json;
				mPersistent = data;
			}
			return mPersistent;
		}
	}

	public static void Save()
	{
		if (mPersistent == null)
			return;
		mSavedJson = JSONDeserializer.Set(mPersistent);
		PlayerPrefs.SetString(DefaultData.PERSISTENT_DATA_PLAYERPREFS_KEY, mSavedJson);
		PlayerPrefs.Save();
	}
}
