using UnityEngine;

/// <summary>
/// Puts the player model at the anchor of a PositionMode: _ModeAnchors[(int)mode].
/// </summary>
public class PlayerModelAligner : Singleton<PlayerModelAligner>
{
	public Transform[] _ModeAnchors = new Transform[0];

	void Awake()
	{
		RegisterSingleton(this);
	}

	public void SetPositionMode(PositionMode inMode)
	{
		int index = (int)inMode;
		if (index < _ModeAnchors.Length && _ModeAnchors[index] != null)
		{
			transform.position = _ModeAnchors[index].position;
			transform.rotation = _ModeAnchors[index].rotation;
		}
	}
}
