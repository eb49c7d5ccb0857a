using UnityEngine;

/// <summary>
/// One shared instance of T: the registered one, else one found in the scene, else a new
/// GameObject holding a T.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T mInstance;

	public static T Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType<T>();
				if (mInstance == null)
					mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return mInstance;
		}
	}

	public static void RegisterSingleton(T inInstance)
	{
		mInstance = inInstance;
	}
}
