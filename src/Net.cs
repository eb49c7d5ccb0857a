/*
 * Multiplies the velocity of a colliding rigidbody by multiplier when it hits this object.
 */
using UnityEngine;

public class Net : MonoBehaviour {
	public float multiplier;
	void OnCollisionEnter(Collision collision) {
		collision.collider.attachedRigidbody.velocity *= multiplier;
	}
}
