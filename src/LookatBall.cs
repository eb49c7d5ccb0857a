using UnityEngine;

public class LookatBall : MonoBehaviour {
	public Transform ball;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame so this object keeps facing the ball as it moves.
		transform.LookAt(ball);
	}
}
