/*
 * Counts down a timed round from the accepted round's seconds and reports every change through
 * static events. OnAccepted resets the shared start flag and subscribes to climax changes, which
 * Clear undoes. Time only ticks while the flag is set and no climax is active.
 */
using UnityEngine;
using System;

public class QuestTimer : Quest
{
    /// <summary>
    /// Static, so every instance shares it, and OnAccepted clears it, so counting waits until it is
    /// set true.
    /// </summary>
    public static bool pStartTimer = false;
    private float mTimer;
    private bool mClimaxActivated;

    public static Action OnTimerStarted;
    public static Action OnTimerFinished;
    public static Action<float, int, bool, bool> OnTimerUpdate; // TimerVal, Added/Substracted, isAdable, isWarning

    public QuestTimer()
    {

    }

    public override void OnAccepted(RoundData inQuest)
    {
        base.OnAccepted(inQuest);
        pStartTimer = false;
        mTimer = mCurrentQuest._Timer;

        if (OnTimerStarted != null)
        {
            OnTimerStarted();
        }

        if (OnTimerUpdate != null)
        {
            OnTimerUpdate(mTimer, 0, false, false);
        }

        MatchLogic.OnClimaxActivated += HandleOnClimaxActivated;
    }

    public override void Clear()
    {
        base.Clear();

        MatchLogic.OnClimaxActivated -= HandleOnClimaxActivated;
    }

    void HandleOnClimaxActivated(bool activated)
    {
        mClimaxActivated = activated;
    }

    public override void OnUpdate()
    {
        if (mTimer > 0 && mClimaxActivated == false && pStartTimer == true)
        {
            // With 0.5 s left and a 0.6 s frame, listeners first see -0.1, then the value clamps
            // to 0 and the finish event fires once.
            mTimer -= Time.deltaTime;

            if (OnTimerUpdate != null)
            {
                OnTimerUpdate(mTimer, 0, false, true);
            }

            if (mTimer <= 0)
            {
                mTimer = 0.0f;

                if (OnTimerFinished != null)
                {
                    OnTimerFinished();
                }
            }
        }
    }

    public override void OnTimerCollected(int inValue, bool inCollected, bool inWarning)
    {
        // Nothing clamps here, so a negative value can take the time below zero.
        mTimer += inValue;

        if (OnTimerUpdate != null)
        {
            OnTimerUpdate(mTimer, inValue, inCollected, inWarning);
        }
    }
}
