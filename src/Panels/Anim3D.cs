using UnityEngine;

/// <summary>
/// The animated container of a round objectives display.
/// </summary>
public class Anim3D : MonoBehaviour
{
}
