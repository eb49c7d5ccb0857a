using UnityEngine;

/// <summary>
/// Shows the gesture the player has to draw; spline is the stroke's path.
/// </summary>
public class GesturePanel : MonoBehaviour
{
	public Spline spline;
}
