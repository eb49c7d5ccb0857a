using System;
using UnityEngine;

/// <summary>
/// Base of every screen. Show/Hide with animate fade the panel through a TweenAlpha; a hide ends by
/// deactivating the panel and raising OnTweenOutComplete.
/// </summary>
public class GuiPanel : MonoBehaviour
{
	public UIButton _BackButton;

	public event Action OnTweenOutComplete;

	private bool mIsShown;
	private TweenAlpha mTween;

	public bool isShown { get { return mIsShown; } }

	/// <summary>Open exclusive panels (those CGUI holds).</summary>
	public static int _ExclusiveCount { get { return CGUI.pExclusiveCount; } }

	protected virtual void Awake()
	{
	}

	public virtual void Update()
	{
	}

	protected virtual void OnShown()
	{
	}

	public void Show(bool animate)
	{
		gameObject.SetActive(true);
		mIsShown = true;
		if(animate)
			PlayTween(0f, 1f, null);
		else if(mTween != null)
		{
			// Undo a fade left by an earlier hide.
			mTween.enabled = false;
			mTween.value = 1f;
		}
		OnShown();
	}

	public void Hide(bool animate)
	{
		mIsShown = false;
		// An inactive panel cannot run its tween, so it ends at once.
		if(animate && gameObject.activeInHierarchy)
			PlayTween(1f, 0f, "OnHideTweenFinished");
		else
			OnHideTweenFinished();
	}

	public void HideAndAnimate()
	{
		Hide(true);
	}

	private void PlayTween(float inFrom, float inTo, string inCallWhenFinished)
	{
		if(mTween == null)
		{
			mTween = GetComponent<TweenAlpha>();
			if(mTween == null)
				mTween = gameObject.AddComponent<TweenAlpha>();
		}
		mTween.from = inFrom;
		mTween.to = inTo;
		mTween.eventReceiver = inCallWhenFinished != null ? gameObject : null;
		mTween.callWhenFinished = inCallWhenFinished;
		mTween.ResetToBeginning();
		mTween.PlayForward();
	}

	private void OnHideTweenFinished()
	{
		// A show that came after this hide keeps the panel open.
		if(mIsShown)
			return;
		gameObject.SetActive(false);
		if(OnTweenOutComplete != null)
			OnTweenOutComplete();
	}
}
