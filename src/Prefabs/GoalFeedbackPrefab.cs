using UnityEngine;

/// <summary>
/// "Panel - Goal Feedback": the shot feedback overlay.
/// </summary>
public static class GoalFeedbackPrefab
{
	public static GameObject Build()
	{
		GameObject root = new GameObject("Panel - Goal Feedback");
		root.AddComponent<ShotFeedbackPanel>();
		return root;
	}
}
