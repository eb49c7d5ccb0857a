// Stand-in for the audio toolkit's AudioObject: not the toolkit; one playing sound, tracked by AudioController.
public class AudioObject
{
	public readonly string audioID;
	public readonly AudioCategory category;

	float mFadeOut = -1f;
	bool mPlaying = true;

	public AudioObject(string inAudioID, AudioCategory inCategory)
	{
		audioID = inAudioID;
		category = inCategory;
	}

	public bool IsPlaying() { return mPlaying; }

	// Fades out over fadeOutLength seconds, then stops.
	public void Stop(float fadeOutLength)
	{
		if (fadeOutLength <= 0f)
			mPlaying = false;
		else if (mFadeOut < 0f || fadeOutLength < mFadeOut)
			mFadeOut = fadeOutLength;
	}

	// Called each frame by AudioController.
	internal void Advance(float deltaTime)
	{
		if (!mPlaying || mFadeOut < 0f)
			return;
		mFadeOut -= deltaTime;
		if (mFadeOut <= 0f)
			mPlaying = false;
	}
}
