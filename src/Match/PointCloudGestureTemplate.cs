using UnityEngine;

/// <summary>
/// A gesture shape the player is asked to draw (an asset of the FingerGestures point-cloud recognizer).
/// </summary>
public class PointCloudGestureTemplate : ScriptableObject
{
}
