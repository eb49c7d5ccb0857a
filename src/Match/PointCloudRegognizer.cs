using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FingerGestures' point-cloud recognizer; the game reads only its gesture templates.
/// </summary>
public class PointCloudRegognizer : MonoBehaviour
{
	public List<PointCloudGestureTemplate> Templates = new List<PointCloudGestureTemplate>();
}
