/*
 * On enable, clears the walker's spline; on each physics tick after that, while the spline is
 * still empty, it copies in the gesture panel's spline.
 */
using UnityEngine;

public class FTUEGestureFxHelper : MonoBehaviour {
    public GesturePanel gesturePanel;
    public SplineWalker splineWalker;
    
    void OnEnable ()
    {
        splineWalker.Spline = null;
    }
    
    void FixedUpdate ()
    {
        if (splineWalker.Spline == null)
        {
            splineWalker.Spline = gesturePanel.spline;
        }
    }
}
