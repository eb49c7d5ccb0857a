using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

namespace SelneRa
{
	public static class Utilities
	{
		const string UUIDKey = "UUID";

		/// <summary>
		/// Reads XML text into T with XmlSerializer. inIgnoreNamespaces reads element names without their xmlns,
		/// so a file that declares one still matches a model without. Errors are logged with the url and thrown on.
		/// </summary>
		public static T DeserializeFromXml<T>(string inXml, string inURL, bool inIgnoreNamespaces = false)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(T));
				using (XmlTextReader reader = new XmlTextReader(new StringReader(inXml)))
				{
					reader.Namespaces = !inIgnoreNamespaces;
					reader.DtdProcessing = DtdProcessing.Prohibit;
					return (T)serializer.Deserialize(reader);
				}
			}
			catch (Exception e)
			{
				CGDebug.LogError("Utilities: cannot read " + typeof(T).Name + " from " + inURL + ": " + e.Message);
				throw;
			}
		}

		/// <summary>This install's id: made once and kept in the file UUID of the install's data folder, read once into PlayerPrefs.</summary>
		public static string GetUUID()
		{
			if (!PlayerPrefs.HasKey(UUIDKey))
			{
				string path = Path.Combine(Application.persistentDataPath, UUIDKey);
				if (!File.Exists(path))
					File.WriteAllText(path, Guid.NewGuid().ToString());
				PlayerPrefs.SetString(UUIDKey, File.ReadAllText(path).Trim());
			}
			return PlayerPrefs.GetString(UUIDKey);
		}
	}
}
