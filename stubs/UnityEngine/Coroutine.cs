// Stand-in for Unity's engine (UnityEngine.Coroutine): not the engine; just enough for the game's scripts to run.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour mOwner;
		internal bool mDone;
		Stack<IEnumerator> mStack = new Stack<IEnumerator>();
		double mWakeAt;
		Coroutine mWaitFor;
		int mFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { mOwner = owner; mStack.Push(routine); }

		// Due: not stepped this frame, its wait (seconds, yield null, another coroutine) is over.
		internal bool pIsDue
		{
			get { return mFrame != Time.frameCount && EngineHost.sTime >= mWakeAt - 1e-4 && (mWaitFor == null || mWaitFor.mDone); }
		}

		// Runs until the next yield; a yielded IEnumerator runs nested, its caller resuming when it ends.
		internal void Step()
		{
			mFrame = Time.frameCount;
			mWaitFor = null;
			while (!mDone)
			{
				if (mStack.Count == 0) { mDone = true; return; }
				IEnumerator e = mStack.Peek();
				bool moved;
				try { moved = e.MoveNext(); }
				catch (Exception ex) { Debug.LogException(ex); mDone = true; return; }
				if (!moved) { mStack.Pop(); continue; }
				object y = e.Current;
				if (y is IEnumerator nested) { mStack.Push(nested); continue; }
				mWakeAt = EngineHost.sTime + (y is WaitForSeconds w ? w.mSeconds : 0f);
				mWaitFor = y as Coroutine;
				return;
			}
		}
	}
}
