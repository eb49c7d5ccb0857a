/*
 * Holds one obstacle's id, type, position, move distance and normalized position as a serializable
 * value bundle, filled through its constructors.
 */
using System;
using UnityEngine;

[Serializable]
public class ObstacleData
{
	public int id;
	public ObstacleType type;
	public Vector3 position;
	public float moveDistance;
	public float normalizedPos;
	/// <summary>
	/// Chains to the full constructor with normalizedPos fixed at 0.5.
	/// </summary>
	public ObstacleData( int id, ObstacleType type, Vector3 position, float moveDistance ) : this( id, type, position, moveDistance, 0.5f ) { }
	public ObstacleData( int id, ObstacleType type, Vector3 position, float moveDistance, float normalizedPos )
	{
		this.id = id;
		this.type = type;
		this.position = position;
		this.moveDistance = moveDistance;
		this.normalizedPos = normalizedPos;
	}

	/// <summary>
	/// Returns this same instance, not a copy.
	/// </summary>
	public ObstacleData self
	{
		get { return this; }
	}

	public override string ToString()
	{
		return "ObstacleData - ID: " + id + ", Type: " + type + ", Pos: " + position + ", MoveDistance" + moveDistance;
	}
}
