using UnityEngine;

public static class BullyDebug
{
	/// <summary>
	/// Logs an error when the condition is false; play goes on.
	/// </summary>
	public static void Assert(bool inCondition)
	{
		if (!inCondition)
			Debug.LogError("Assertion failed");
	}
}
