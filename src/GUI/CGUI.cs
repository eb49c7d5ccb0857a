using System.Collections.Generic;

/// <summary>
/// Keeps the exclusive panels: the last one set is the current one, and others may open only while
/// none is held.
/// </summary>
public static class CGUI
{
	private static List<GuiPanel> mExclusive = new List<GuiPanel>();

	public static GuiPanel pCurrentExclusiveUI
	{
		get { return pExclusiveCount > 0 ? mExclusive[mExclusive.Count - 1] : null; }
	}

	public static int pExclusiveCount
	{
		get
		{
			// A destroyed panel is no longer open.
			mExclusive.RemoveAll(p => p == null);
			return mExclusive.Count;
		}
	}

	public static void SetExclusive(GuiPanel inPanel)
	{
		mExclusive.Remove(inPanel);
		mExclusive.Add(inPanel);
	}

	public static void RemoveExclusive(GuiPanel inPanel)
	{
		mExclusive.Remove(inPanel);
	}
}
