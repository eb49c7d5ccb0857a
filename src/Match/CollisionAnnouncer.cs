using UnityEngine;

/// <summary>
/// Tells listeners when something enters this object's trigger: (what entered, this collider).
/// </summary>
public class CollisionAnnouncer : MonoBehaviour
{
	public event System.Action<Collider, Collider> OnTrigger;

	void OnTriggerEnter(Collider other)
	{
		if (OnTrigger != null)
			OnTrigger(other, GetComponent<Collider>());
	}
}
