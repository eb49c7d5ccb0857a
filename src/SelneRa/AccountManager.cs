/*
 * Passes straight through to Unity's PlayerPrefs. Both AddData overloads overwrite any value under
 * the key, and GetInt returns the default when no int is stored there.
 */
using UnityEngine;

namespace SelneRa
{
	/// <summary>The player's account data, kept in PlayerPrefs; Save writes it out.</summary>
	public static class AccountManager
	{
		public static bool HasKey(string inKey)
		{
			return PlayerPrefs.HasKey(inKey);
		}

		public static void AddData(string inKey, int inValue)
		{
			PlayerPrefs.SetInt(inKey, inValue);
		}

		public static void AddData(string inKey, string inValue)
		{
			PlayerPrefs.SetString(inKey, inValue);
		}

		public static int GetInt(string inKey, int inDefault)
		{
			return PlayerPrefs.GetInt(inKey, inDefault);
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}
	}
}
