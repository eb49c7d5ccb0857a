// Stand-in for the audio toolkit's AudioController: not the toolkit; no sound, it tracks what plays by id and category.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AudioController : SingletonMonoBehaviour<AudioController>
{
	public AudioCategory[] AudioCategories = new AudioCategory[0];

	// Raised with the new value when DisableAudio changes.
	public event Action<bool> OnDisableAudio;

	bool mDisableAudio;
	List<AudioObject> mPlaying = new List<AudioObject>();

	// While true every sound is stopped and Play does nothing.
	public bool DisableAudio
	{
		get { return mDisableAudio; }
		set
		{
			if (value == mDisableAudio)
				return;
			mDisableAudio = value;
			if (value)
				StopAll();
			if (OnDisableAudio != null)
				OnDisableAudio(value);
		}
	}

	void Update()
	{
		foreach (AudioObject audioObject in mPlaying)
			audioObject.Advance(Time.deltaTime);
		mPlaying.RemoveAll(a => !a.IsPlaying());
	}

	// The playing sound, or null when audio is disabled or no category holds the id.
	public static AudioObject Play(string audioID)
	{
		AudioController controller = Instance;
		if (controller.mDisableAudio)
			return null;
		foreach (AudioCategory category in controller.AudioCategories)
		{
			if (Array.IndexOf(category.AudioItems, audioID) >= 0)
			{
				AudioObject audioObject = new AudioObject(audioID, category);
				controller.mPlaying.Add(audioObject);
				return audioObject;
			}
		}
		Debug.LogWarning("Audio item with name '" + audioID + "' does not exist");
		return null;
	}

	public static void Stop(string audioID)
	{
		foreach (AudioObject audioObject in PlayingObjects())
			if (audioObject.audioID == audioID)
				audioObject.Stop(0f);
	}

	public static void StopAll(float fadeOutLength = 0f)
	{
		foreach (AudioObject audioObject in PlayingObjects())
			audioObject.Stop(fadeOutLength);
	}

	public static bool IsPlaying(string audioID)
	{
		return PlayingObjects().Exists(a => a.audioID == audioID);
	}

	public static List<AudioObject> GetPlayingAudioObjectsInCategory(string categoryName, bool includePausedAudio = false)
	{
		return PlayingObjects().FindAll(a => a.category.Name == categoryName);
	}

	static List<AudioObject> PlayingObjects()
	{
		return Instance.mPlaying.FindAll(a => a.IsPlaying());
	}
}
