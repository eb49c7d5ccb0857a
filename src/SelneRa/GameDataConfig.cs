/*
 * Reads flat settings from an XML file in Application.dataPath. Each element under the root
 * becomes a key (its tag name), with its trimmed text as the value. The table is rebuilt on first
 * use or when the resolved path changes. The typed getters parse with the invariant culture and
 * fall back to the caller's default.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using UnityEngine;

namespace SelneRa
{
	/// <summary>
	/// Game settings from GameDataConfig.xml in the content folder: one element a key, its text the value. Read once a content folder.
	/// </summary>
	public static class GameDataConfig
	{
		static Dictionary<string, string> mValues;
		static string mPath;

		public static string GetString(string inKey, string inDefault)
		{
			string value;
			return Values.TryGetValue(inKey, out value) ? value : inDefault;
		}

		public static int GetInt(string inKey, int inDefault)
		{
			int value;
			// A missing key passes null to TryParse, which fails, so the default is returned. For
			// example, "12" gives 12, but "1.5" gives the default.
			return int.TryParse(GetString(inKey, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : inDefault;
		}

		public static float GetFloat(string inKey, float inDefault)
		{
			float value;
			return float.TryParse(GetString(inKey, null), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : inDefault;
		}

		static Dictionary<string, string> Values
		{
			get
			{
				string path = Path.Combine(Application.dataPath, "GameDataConfig.xml");
				// A missing file leaves an empty table that stays cached, so every key returns its
				// default until the path changes.
				if (mValues == null || path != mPath)
				{
					mValues = new Dictionary<string, string>();
					mPath = path;
					if (File.Exists(path))
					{
						XmlDocument doc = new XmlDocument();
						doc.Load(path);
						foreach (XmlNode node in doc.DocumentElement.ChildNodes)
						{
							// Comments and text nodes are skipped, and a later element with the
							// same name overwrites an earlier one.
							if (node is XmlElement)
								mValues[node.Name] = node.InnerText.Trim();
						}
					}
					else
					{
						CGDebug.LogError("GameDataConfig: missing " + path);
					}
				}
				return mValues;
			}
		}
	}
}
