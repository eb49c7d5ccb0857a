/*
 * Serializable bundle of objective-panel widget references, with helpers that show the shoot or
 * timer counter and hide the whole panel.
 */
using UnityEngine;

[System.Serializable]
public class RoundObjectives
{
	public GameObject _ParentContainer;

	public Anim3D _Container;
	public UIGrid _Grid;
	public CGWidget _Objective1, _Objective2, _Objective3;
	public UISprite _Objective1_Filler,_Objective2_Filler,_Objective3_Filler;
	public CGWidget _Objective1_Completed, _Objective2_Completed, _Objective3_Completed;
	public CGWidget _RoundComplete;
	public CGWidget _RoundFailed;
	
	public CGWidget _ShootType;
	public CGWidget _TimerType;
	
	public float _Y_Padding_WithBalls;
	public float _Y_Padding_WithoutBalls;

	/// <summary>
	/// Shows the widget for the quest type and hides the other; any other type leaves both
	/// unchanged, and null widgets are skipped.
	/// </summary>
	public void SetTypeWidget (Quest_Type inType, string inText)
	{
		if(inType == Quest_Type.SHOOT)
		{
			if(_ShootType != null)
			{
				_ShootType.gameObject.SetActive(true);
				// The shoot counter reads the given text, a space, then the localized kicks word.
				_ShootType.SetText (inText + " " + Localization.Get("kicks"));
			}
			if(_TimerType != null)
			{
				_TimerType.gameObject.SetActive(false);
			}

		}else if(inType == Quest_Type.TIMER)
		{
			if(_ShootType != null)
			{
				_ShootType.gameObject.SetActive(false);
			}
			if(_TimerType != null)
			{
				_TimerType.gameObject.SetActive(true);
				_TimerType.SetText (inText);
			}
		}
	 
	}

	/// <summary>
	/// Hides only the parent object; child widgets keep their own active flags.
	/// </summary>
	public void Deactivate()
	{
		if(_ParentContainer != null)
		{
			_ParentContainer.gameObject.SetActive(false);
		}
	}

}
