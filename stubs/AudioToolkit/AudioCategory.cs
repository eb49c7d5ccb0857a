// Stand-in for the audio toolkit's AudioCategory: not the toolkit; a named volume group holding audio item ids.
using System;

[Serializable]
public class AudioCategory
{
	public string Name;
	public float Volume = 1f;
	// Ids of the audio items in this category.
	public string[] AudioItems = new string[0];
}
