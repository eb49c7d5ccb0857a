/*
 * Holds the serializable setup for one shot: player and ball positions, the goalTender flag, ball
 * direction, motion type and defenders.
 */
using UnityEngine;
using System;

[Serializable]
public class ShotScenarioData
{
	public Vector3 playerPosition;
	public Vector3 ballPosition;
	public bool goalTender;

	[Range(0,360)]
	public float ballDirection = 90f;

	public BallMotion motion = BallMotion.Airborne;
	public DefenderData[] defenders = new DefenderData[0];
}
