/*
 * Plays a net animation when a goal trigger is hit. Announcers call TriggerGoal, and the trigger's
 * object name picks Location 1, 2 or 3 on the Animator. Update then counts down _ResetTimer
 * seconds before Reset sets Location back to 0.
 */
using UnityEngine;

public class NetAnimCollider : MonoBehaviour 
{
	#region constant parameters
	public float _ResetTimer = 0.2f;
	#endregion
	
	public CollisionAnnouncer[] _Announcers;

	/// <summary>
	/// -1 means armed, and any other value blocks TriggerGoal. Reset leaves this unchanged, so only
	/// a true swipe status re-arms it.
	/// </summary>
	int mAnimId = -1;
	float mResetTimer = 0f;
	Animator mAnimator;
	
	void Start()
	{
		mAnimator = GetComponent<Animator>();
		
		if (_Announcers != null && _Announcers.Length > 0)
			foreach(CollisionAnnouncer announcer in _Announcers)
				announcer.OnTrigger += TriggerGoal;
		
		ScenarioLogic.OnAcceptingSwipes += HandleOnAcceptSwipes;
	}

	void HandleOnAcceptSwipes (bool inStatus)
	{
		if ( false == inStatus )
			mAnimId = 0;
		else
			mAnimId = -1;
	}

	void TriggerGoal(Collider other, Collider thisCollider) 
	{
		// play animation only if not currently playing
		if (mAnimId == -1)
		{
			if ( thisCollider.gameObject.name == "LeftGoalTrigger")
			{
				mAnimId = 1;
			}
			else if ( thisCollider.gameObject.name == "CenterGoalTrigger")
			{
				mAnimId = 2;
			}
			else if ( thisCollider.gameObject.name == "RightGoalTrigger")
			{
				mAnimId = 3;
			}
			
			if (mAnimator != null && mAnimId != -1)
				mAnimator.SetInteger("Location", mAnimId);
			
			mResetTimer = _ResetTimer;
		}
	}
	
	void Update()
	{
		if (mResetTimer > 0f)
		{
			mResetTimer -= Time.deltaTime;
			if (mResetTimer <= 0f) Reset();
		}
	}
	
	
	public void Reset()
	{
		mResetTimer = 0f;
		if (mAnimator != null)
			mAnimator.SetInteger("Location", 0);
	}
}
