/*
 * Plays a scale tween while the timer object is hidden, and snaps the tween back to its starting
 * scale when the timer object shows.
 */
using UnityEngine;

public class DailySpinAnimate : MonoBehaviour {

    public TweenScale _Tweener;
    public GameObject _TimeObj;

    private void Update()
    {
        if (!_TimeObj.activeSelf)
        {
            // The enabled check keeps the tween from restarting every frame.
            if (!_Tweener.enabled)
            {
                _Tweener.enabled = true;
                _Tweener.PlayForward();
            }
        }
        else
        {
            if (_Tweener.enabled)
            {
                _Tweener.ResetToBeginning();
                _Tweener.transform.localScale = _Tweener.from;
                _Tweener.enabled = false;
            }
        }
    }
    
}
