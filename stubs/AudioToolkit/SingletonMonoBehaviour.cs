// Stand-in for the audio toolkit's SingletonMonoBehaviour<T>: not the toolkit; one instance, found or made on first use.
using UnityEngine;

public abstract class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	static T mInstance;

	public static T Instance
	{
		get
		{
			if (mInstance == null)
				mInstance = FindObjectOfType<T>();
			if (mInstance == null)
				mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
			return mInstance;
		}
	}

	protected virtual void Awake()
	{
		if (mInstance == null)
			mInstance = this as T;
	}
}
