/// <summary>
/// Plays a match's scenarios: counts down, then accepts the player's swipes.
/// </summary>
public class ScenarioLogic : UnityEngine.MonoBehaviour
{
	public Countdown _Countdown;

	/// <summary>
	/// True when swipes (kicks) are taken, false when they are not.
	/// </summary>
	public static event System.Action<bool> OnAcceptingSwipes;

	public void StartCountdown()
	{
		SetAcceptingSwipes(false);
		_Countdown.OnCountDownDone -= HandleCountDownDone;
		_Countdown.OnCountDownDone += HandleCountDownDone;
		_Countdown.StartCountDown();
	}

	public void Stop()
	{
		_Countdown.OnCountDownDone -= HandleCountDownDone;
		_Countdown.StopCountDown();
		SetAcceptingSwipes(false);
	}

	public void SetAcceptingSwipes(bool inAccept)
	{
		if (OnAcceptingSwipes != null)
			OnAcceptingSwipes(inAccept);
	}

	void HandleCountDownDone()
	{
		_Countdown.OnCountDownDone -= HandleCountDownDone;
		SetAcceptingSwipes(true);
	}
}
