using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SelneRa
{
	/// <summary>ERROR: nothing found at the address, or not an image where one was asked; FAILED: found but could not be read.</summary>
	public enum ResourceEvent { COMPLETE, ERROR, FAILED }

	public delegate void ResourceEventHandler(ResourceEvent inEvent, string inURL, object inObject, object inUserData);

	/// <summary>
	/// Loads the game's content: text files from the content folder (Application.dataPath) or a web address (http/https), images as textures,
	/// and bundle paths "x.unity3d/Name" as the prefab the game registered under that path. Handlers are called at once.
	/// Loaded content is cached unless asked not to, until Unload.
	/// </summary>
	public static class ResourceManager
	{
		public static event Action<string> OnLevelLoadedEvent;

		static Dictionary<string, object> mCache = new Dictionary<string, object>();

		public static void Load(string inName, ResourceEventHandler inHandler, object inUserData = null, bool inDontCache = false)
		{
			if (inName != null && inName.Contains(".unity3d/"))
			{
				GameObject prefab = Resources.Load(inName) as GameObject;
				inHandler(prefab != null ? ResourceEvent.COMPLETE : ResourceEvent.ERROR, inName, prefab, inUserData);
				return;
			}
			Fetch(inName, inHandler, inUserData, inDontCache, delegate(byte[] data, string path) { return new StreamReader(new MemoryStream(data)).ReadToEnd(); });
		}

		/// <summary>An image file (a local path, relative to the content folder or absolute, or a web address) as a Texture2D.</summary>
		public static void LoadRaw(string inURL, ResourceEventHandler inHandler, object inUserData = null, bool inDontCache = false)
		{
			Fetch(inURL, inHandler, inUserData, inDontCache, delegate(byte[] data, string path)
			{
				Texture2D texture = new Texture2D(2, 2);
				if (!texture.LoadImage(data))
					throw new InvalidDataException("not an image: " + path);
				texture.name = Path.GetFileNameWithoutExtension(path);
				return texture;
			});
		}

		public static UnityEngine.Object LoadFromResources(string inName)
		{
			return Resources.Load(inName);
		}

		public static T LoadFromResources<T>(string inName) where T : UnityEngine.Object
		{
			return Resources.Load<T>(inName);
		}

		/// <summary>Drops the cached content of that address. The flags concern real asset bundles, which this build has none of.</summary>
		public static void Unload(string inURL, bool inUnloadAllObjects = false, bool inUnloadBundle = false)
		{
			string path = GetPath(inURL);
			if (path != null)
				mCache.Remove(path);
		}

		public static void LoadLevel(string inLevelName)
		{
			SceneManager.LoadScene(inLevelName);
			if (OnLevelLoadedEvent != null)
				OnLevelLoadedEvent(inLevelName);
		}

		static void Fetch(string inURL, ResourceEventHandler inHandler, object inUserData, bool inDontCache, Func<byte[], string, object> inRead)
		{
			string path = GetPath(inURL);
			object content;
			if (path != null && !inDontCache && mCache.TryGetValue(path, out content))
			{
				inHandler(ResourceEvent.COMPLETE, inURL, content, inUserData);
				return;
			}
			WWW web = path != null && path.Contains("://") ? new WWW(path) : null;
			if (path == null || (web == null ? !File.Exists(path) : web.error != null))
			{
				CGDebug.LogError("ResourceManager: not found: " + inURL);
				inHandler(ResourceEvent.ERROR, inURL, null, inUserData);
				return;
			}
			try
			{
				content = inRead(web != null ? web.bytes : File.ReadAllBytes(path), path);
			}
			catch (Exception e)
			{
				CGDebug.LogError("ResourceManager: cannot read " + inURL + ": " + e.Message);
				inHandler(e is InvalidDataException ? ResourceEvent.ERROR : ResourceEvent.FAILED, inURL, null, inUserData);
				return;
			}
			if (!inDontCache)
				mCache[path] = content;
			inHandler(ResourceEvent.COMPLETE, inURL, content, inUserData);
		}

		/// <summary>The local file an address names, the address itself for a web one, or null for an empty or other one.</summary>
		static string GetPath(string inURL)
		{
			if (string.IsNullOrEmpty(inURL))
				return null;
			if (inURL.StartsWith("file://"))
				inURL = inURL.Substring(7);
			else if (inURL.StartsWith("http://") || inURL.StartsWith("https://"))
				return inURL;
			else if (inURL.Contains("://"))
				return null;
			return Path.GetFullPath(Path.Combine(Application.dataPath, inURL));
		}
	}
}
