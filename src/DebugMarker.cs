/*
 * Draws a sphere of _Radius at the object's position in _Color, and in _SelectedColor while
 * selected. Start turns the component off at runtime.
 */
using UnityEngine;

public class DebugMarker : BaseBehaviour 
{
	#region Public Variables
	public Color _Color = Color.yellow;
	public Color _SelectedColor = Color.red;
	public float _Radius = 25;
	#endregion
	
	
	#region MonoBehaviour Functions
	void Start () 
	{
		enabled = false;
	}
	#endregion
	
	#region Custom FUnctions
    public void OnDrawGizmos()
    { 
        Gizmos.color = _Color;
        Gizmos.DrawSphere(this.transform.position,this._Radius);

    }
    public void OnDrawGizmosSelected()
    {
		Gizmos.color = this._SelectedColor;
		Gizmos.DrawSphere(this.transform.position,this._Radius);
	}
	#endregion
	
}
