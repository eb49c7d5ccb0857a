using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace SelneRa
{
	/// <summary>
	/// Tells listeners when a content file (in Application.dataPath) changes. A hidden object made on the first
	/// AddUpdateListener looks at the files' last-write times about once a second of game time.
	/// </summary>
	public class UpdateManager : MonoBehaviour
	{
		static Dictionary<string, Action<string>> mListeners = new Dictionary<string, Action<string>>();
		static Dictionary<string, DateTime> mLastWrites = new Dictionary<string, DateTime>();
		static UpdateManager mInstance;
		float mElapsedTime;

		public static void AddUpdateListener(string inFile, Action<string> inListener)
		{
			if (mInstance == null)
			{
				GameObject go = new GameObject("UpdateManager");
				DontDestroyOnLoad(go);
				mInstance = go.AddComponent<UpdateManager>();
			}
			Action<string> listeners;
			mListeners.TryGetValue(inFile, out listeners);
			mListeners[inFile] = listeners + inListener;
			if (!mLastWrites.ContainsKey(inFile))
				mLastWrites[inFile] = GetLastWrite(inFile);
		}

		public static void RemoveUpdateListener(string inFile, Action<string> inListener)
		{
			Action<string> listeners;
			if (mListeners.TryGetValue(inFile, out listeners))
			{
				listeners -= inListener;
				if (listeners == null)
				{
					mListeners.Remove(inFile);
					mLastWrites.Remove(inFile);
				}
				else
				{
					mListeners[inFile] = listeners;
				}
			}
		}

		/// <summary>Looks once at every watched file and calls the listeners of each that changed.</summary>
		static void CheckForUpdates()
		{
			foreach (string file in new List<string>(mListeners.Keys))
			{
				DateTime known, lastWrite = GetLastWrite(file);
				if (!mLastWrites.TryGetValue(file, out known) || lastWrite == known)
					continue;
				mLastWrites[file] = lastWrite;
				Action<string> listeners;
				if (mListeners.TryGetValue(file, out listeners))
					listeners(file);
			}
		}

		void Update()
		{
			mElapsedTime += Time.deltaTime;
			if (mElapsedTime >= 1.0f)
			{
				mElapsedTime = 0.0f;
				CheckForUpdates();
			}
		}

		static DateTime GetLastWrite(string inFile)
		{
			string path = Path.Combine(Application.dataPath, inFile);
			return File.Exists(path) ? File.GetLastWriteTimeUtc(path) : DateTime.MinValue;
		}
	}
}
