// Stand-in for NGUI (Localization): not the UI toolkit; reads the game's Localization.txt from the content folder.
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class Localization
{
	// Column of Localization.txt to read; "English" by default.
	public static string language = "English";

	static string mLoadedPath;
	static List<string> mLanguages = new List<string>();
	static Dictionary<string, string[]> mRows = new Dictionary<string, string[]>();

	// The text for key in the current language; the key itself when missing.
	public static string Get(string key)
	{
		Load();
		string[] row;
		int column = mLanguages.IndexOf(language);
		if (key != null && column >= 0 && mRows.TryGetValue(key, out row) && column < row.Length)
			return row[column];
		return key;
	}

	// CSV: first line "KEY,English,...", then "key,text,..." (a field may be "quoted").
	static void Load()
	{
		string path = Path.Combine(Application.dataPath, "Localization.txt");
		string stamp = path + "|" + File.GetLastWriteTimeUtc(path).Ticks;
		if (stamp == mLoadedPath)
			return;
		mLoadedPath = stamp;
		mLanguages.Clear();
		mRows.Clear();
		if (!File.Exists(path))
			return;

		string[] lines = File.ReadAllLines(path);
		for (int i = 0; i < lines.Length; ++i)
		{
			if (lines[i].Length == 0)
				continue;
			List<string> fields = SplitCsv(lines[i]);
			if (i == 0)
			{
				fields.RemoveAt(0);
				mLanguages.AddRange(fields);
				continue;
			}
			string key = fields[0];
			fields.RemoveAt(0);
			mRows[key] = fields.ToArray();
		}
	}

	static List<string> SplitCsv(string line)
	{
		List<string> fields = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; ++i)
		{
			char c = line[i];
			if (quoted)
			{
				if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
				{
					field.Append('"');
					++i;
				}
				else if (c == '"')
					quoted = false;
				else
					field.Append(c);
			}
			else if (c == '"')
				quoted = true;
			else if (c == ',')
			{
				fields.Add(field.ToString());
				field.Clear();
			}
			else
				field.Append(c);
		}
		fields.Add(field.ToString());
		return fields;
	}
}
