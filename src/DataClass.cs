/*
 * Plain data holders with no behavior, marked serializable so Unity can store their field values:
 * paired on and off sprite and background settings, collectible movement and reward settings, and
 * bundle and icon paths for each collectible type.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class OnBalls
{
    public GameObject _Object;
    public UISprite _Sprite;
    public UISprite _BkgSprite;
    public GameObject _Effects;
    public string _OnSpriteName = string.Empty;
    public string _OffSpriteName = string.Empty;
    /// <summary>
    /// Both background colors default to fully transparent black until set.
    /// </summary>
    public Color _OnBkgColor = Color.clear;
    public Color _OffBkgColor = Color.clear;
}

[System.Serializable]
public class CollectibleData
{

    public CollectibleType _Type;
    public List<CollectibleRewards> _Rewards;
    public float _Speed = 0.5f;
    /// <summary>
    /// By default the direction is the unit x axis.
    /// </summary>
    public Vector3 _MovementDirection = new Vector3(1f, 0f, 0f);
    public Vector3 _StartingPosition = new Vector3(3.15f, 1f, 0f);
    public Vector2 _FloatingValues = Vector2.zero;
}

[System.Serializable]
public class QuestItemBundlePath
{
    public CollectibleType _Type;
    public string _BundlePath = string.Empty;
    public string _IconPath = string.Empty;
}
