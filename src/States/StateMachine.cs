using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs one state at a time. Put it on the GameObject holding the states (or their parent); it
/// enters _StartState on Start unless a state was entered before.
/// </summary>
public class StateMachine : MonoBehaviour
{
	public States _StartState = States.CareerMap;

	private Dictionary<States, StateBase> mStates = new Dictionary<States, StateBase>();
	private StateBase mCurrentState;

	public StateBase pCurrentState { get { return mCurrentState; } }

	void Start()
	{
		if(mCurrentState == null && mStates.ContainsKey(_StartState))
			ChangeState(_StartState);
	}

	public void Register(StateBase inState)
	{
		mStates[inState.pState] = inState;
	}

	public void ChangeState(States inState)
	{
		StateBase next;
		if(!mStates.TryGetValue(inState, out next))
		{
			Debug.LogError("StateMachine: no state " + inState);
			return;
		}
		if(mCurrentState != null)
			mCurrentState.Leave();
		mCurrentState = next;
		next.Enter();
	}
}
