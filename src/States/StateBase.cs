using System;
using UnityEngine;

/// <summary>
/// A game state. It registers with the StateMachine on its GameObject or a parent; the machine
/// runs Init when the state is entered and DeInit when it is left.
/// </summary>
public class StateBase : MonoBehaviour
{
	protected StateMachine fsm;

	public bool isRunning { get; private set; }

	/// <summary>The state's value: class XLogic is States.X.</summary>
	public virtual States pState
	{
		get { return (States)Enum.Parse(typeof(States), GetType().Name.Replace("Logic", "")); }
	}

	protected void Awake()
	{
		fsm = GetComponentInParent<StateMachine>();
		fsm.Register(this);
		OnAwake();
	}

	protected virtual void OnAwake()
	{
	}

	protected virtual void Init()
	{
		isRunning = true;
	}

	protected virtual void DeInit()
	{
		isRunning = false;
	}

	internal void Enter()
	{
		Init();
	}

	internal void Leave()
	{
		DeInit();
	}
}
