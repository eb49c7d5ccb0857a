using UnityEngine;

/// <summary>
/// Common base of the game's behaviours; Unity calls their own messages.
/// </summary>
public class BaseBehaviour : MonoBehaviour
{
}
