using UnityEngine;

/// <summary>
/// A defender placed in a shot scenario.
/// </summary>
[System.Serializable]
public class DefenderData
{
	public Vector3 position;
}
